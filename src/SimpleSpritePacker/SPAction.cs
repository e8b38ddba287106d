/*
 * A serializable record of one sprite packer change: whether to add or remove a sprite, with its
 * resource and sprite info.
 */
using System;
using UnityEngine;

namespace SimpleSpritePacker {
    [Serializable]
    public class SPAction {
        public ActionType actionType;
        public UnityEngine.Object resource;
        public SPSpriteInfo spriteInfo;
        public enum ActionType {
            Sprite_Add,
            Sprite_Remove
        }
    }

}
