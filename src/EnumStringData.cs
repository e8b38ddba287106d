/*
 * Fills GameData's enum-name lookups at startup: every AudioType name as an array, plus AudioName
 * and EnvironmentName values mapped to their names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnumStringData : MonoBehaviour {

	void Awake () {
        GameData.stringAudioTypeFromEnum = Enum.GetNames(typeof(AudioType));
        ConvertEnum<AudioName>(GameData.audioNameAsString);
        ConvertEnum<EnvironmentName>(GameData.envNameAsString);
	}

    /// <summary>
    /// Dictionary.Add throws on an existing key, so each target must start empty.
    /// </summary>
    private void ConvertEnum<T>(Dictionary<T, string> targetDict) where T : IConvertible
    {
        foreach (T item in Enum.GetValues(typeof(T))) {
            targetDict.Add(item, item.ToString());
        }
    }
}
