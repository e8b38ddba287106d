/*
 * Reads values back from a shared SavingSystem for the key typed into the newKey text and writes
 * them into the result text, with one handler per value type. Each handler first clears the result
 * and stops when the key is empty. It then calls GetData or GetListData with a type-specific
 * default, so a key that was never stored shows that default, such as 0, False or the string
 * "error message". Lists and dictionaries are shown as JSON, and other types through ToString.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using PelraNex.Preferences;
using UnityEngine.UI;

public class DemoLoadPreferences
{
    private SavingSystem savingSystem;
    private Text newKey;
    private Text result;

    public DemoLoadPreferences(SavingSystem savingSystem, Text key, Text result)
    {
        this.savingSystem = savingSystem;
        this.newKey = key;
        this.result = result;
    }

    /// <summary>
    /// Returns true and blanks the result when no key is typed, so every handler can stop before
    /// touching the store.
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

        result.text = savingSystem.GetData(newKey.text, "error message").ToString();
    }

    public void onFloatMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        result.text = savingSystem.GetData(newKey.text, (float)0).ToString();
    }

    public void onBooleanMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        result.text = savingSystem.GetData(newKey.text, false).ToString();
    }

    public void onIntMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        result.text = savingSystem.GetData(newKey.text, 0).ToString();
    }

    public void onDecimalMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        result.text = savingSystem.GetData(newKey.text, (decimal)0).ToString();
    }

    public void onDoubleMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        result.text = savingSystem.GetData(newKey.text, (double)0).ToString();
    }

    public void onDateTimeMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        result.text = savingSystem.GetData(newKey.text, TestPreferencesConstant.TEST_DATETIME).ToString();
    }

    public void onListMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        // GetListData converts each stored element to string, so after the saving menu has stored
        // the sample list this shows ["satu","dua","tiga"].
        result.text = JsonConvert.SerializeObject(savingSystem.GetListData<string>(newKey.text, new List<string>()));
    }

    public void onDictionaryMenu()
    {
        if (isKeyNullOrEmpty())
            return;

        result.text = JsonConvert.SerializeObject(savingSystem.GetData(newKey.text, new Dictionary<string, int>()));
    }
}
