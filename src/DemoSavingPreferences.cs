/*
 * Writes a fixed sample value from TestPreferencesConstant into a shared SavingSystem under the
 * key typed into the newKey text, then reads it straight back into the result text. Each handler
 * therefore shows a round trip through AddData, GetData and ConvertObj. Each handler clears the
 * result and stops when the key is empty. Writing to a key that already exists replaces its value,
 * whatever type it had before.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using PelraNex.Preferences;
using UnityEngine.UI;

public class DemoSavingPreferences
{
    private SavingSystem savingSystem;
    private Text newKey;
    private Text result;

    public DemoSavingPreferences(SavingSystem savingSystem, Text key, Text result)
    {
        this.savingSystem = savingSystem;
        this.newKey = key;
        this.result = result;
    }

    /// <summary>
    /// Blanks the result and reports true when no key is typed, so handlers return without storing
    /// anything.
    /// </summary>
    private bool isKeyNullOrEmpty()
    {
        if (string.IsNullOrEmpty(newKey.text))
        {
            result.text = string.Empty;
            return true;
        }

        return false;
    }

    public void onStringMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        savingSystem.AddData(newKey.text, TestPreferencesConstant.TEST_STRING);
        result.text = savingSystem.GetData(newKey.text, "error message").ToString();
    }

    public void onFloatMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        savingSystem.AddData(newKey.text, TestPreferencesConstant.TEST_FLOAT);
        // The stored value is already a float, so ConvertObject passes it through Convert.ToSingle
        // unchanged; TEST_FLOAT 10 shows as 10.
        result.text = savingSystem.GetData(newKey.text, (float)0).ToString();
    }

    public void onBooleanMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        savingSystem.AddData(newKey.text, TestPreferencesConstant.TEST_BOOLEAN);
        result.text = savingSystem.GetData(newKey.text, false).ToString();
    }

    public void onIntMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        savingSystem.AddData(newKey.text, TestPreferencesConstant.TEST_INTEGER);
        result.text = savingSystem.GetData(newKey.text, 0).ToString();
    }

    public void onDecimalMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        savingSystem.AddData(newKey.text, TestPreferencesConstant.TEST_DECIMAL);
        result.text = savingSystem.GetData(newKey.text, (decimal)0).ToString();
    }

    public void onDoubleMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        savingSystem.AddData(newKey.text, TestPreferencesConstant.TEST_DOUBLE);
        result.text = savingSystem.GetData(newKey.text, (double)0).ToString();
    }

    public void onDateTimeMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        savingSystem.AddData(newKey.text, TestPreferencesConstant.TEST_DATETIME);
        result.text = savingSystem.GetData(newKey.text, TestPreferencesConstant.TEST_DATETIME).ToString();
    }

    public void onListMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        savingSystem.AddData(newKey.text, TestPreferencesConstant.TEST_LIST);
        // The stored List<string> is enumerable, so GetListData copies it element by element into
        // a new list rather than returning the stored instance.
        result.text = JsonConvert.SerializeObject(savingSystem.GetListData(newKey.text, new List<string>()));
    }

    public void onDictionaryMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        savingSystem.AddData(newKey.text, TestPreferencesConstant.TEST_DICTIONARY);
        // The dictionary is read back through the two-type-parameter GetData, which parses the
        // stored value as JSON or falls back to a direct cast.
        result.text = JsonConvert.SerializeObject(savingSystem.GetData(newKey.text, new Dictionary<string, int>()));
    }
}
