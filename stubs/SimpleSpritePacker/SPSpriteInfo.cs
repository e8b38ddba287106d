// Stand-in for Simple Sprite Packer's SPSpriteInfo (an editor tool's record of one packed sprite; nothing reads it).
using System;

namespace SimpleSpritePacker
{
    [Serializable]
    public class SPSpriteInfo
    {
    }
}
