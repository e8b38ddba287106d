/*
 * Unity component that runs the preferences demo. On Start it creates one in-memory SavingSystem
 * and hands it, with the shared key and result texts, to a saving helper and a loading helper. Two
 * tab buttons switch between menus; each switch destroys the current menu buttons and spawns nine
 * new ones from a prefab, each wired to the matching handler on the chosen helper. Values live
 * only in the SavingSystem's dictionary, since nothing here calls its Save or Load.
 */
using System.Collections.Generic;
using PelraNex.Preferences;
using UnityEngine;
using UnityEngine.UI;

public class DemoPreferences : MonoBehaviour
{
    private SavingSystem savingSystem;

    [SerializeField]
    private List<GameObject> menuButtons;
    [SerializeField]
    private GameObject savingMenuObj;
    [SerializeField]
    private RectTransform savingMenuObjParent;

    [SerializeField]
    private Text allKey;
    [SerializeField]
    private Text result;
    [SerializeField]
    private Text newKey;

    private DemoSavingPreferences savingPreferences;
    private DemoLoadPreferences loadPreferences;

    [SerializeField]
    private Button tabSavingMenu;
    [SerializeField]
    private Button tabLoadMenu;

    private void Start()
    {
        // Both helpers must exist before changeToSaveMenu runs, because building each button's
        // listener from savingPreferences.onStringMenu and the like needs a non-null instance.
        savingSystem = new SavingSystem("DEMO_PREFERENCES");
        savingPreferences = new DemoSavingPreferences(savingSystem, newKey, result);
        loadPreferences = new DemoLoadPreferences(savingSystem, newKey, result);

        changeToSaveMenu();

        tabSavingMenu.onClick.AddListener(changeToSaveMenu);
        tabLoadMenu.onClick.AddListener(changeToLoadMenu);
    }

    private void changeToSaveMenu()
    {
        showSaveButtonMenu();
    }

    private void changeToLoadMenu()
    {
        showLoadButtonMenu();
    }

    /// <summary>
    /// Instantiates the menu prefab under the container and sets its local position and scale to
    /// one. It labels the first Text child with title, adds onCLick to the first Button child, and
    /// records the object in menuButtons so the next rebuild can destroy it.
    /// </summary>
    private void spawnMenuButtonObj(string title, UnityEngine.Events.UnityAction onCLick)
    {
        GameObject newMenu = Instantiate(savingMenuObj);
        newMenu.transform.parent = savingMenuObjParent.transform;
        newMenu.transform.localPosition = Vector3.one;
        newMenu.transform.localScale = Vector3.one;
        newMenu.GetComponentInChildren<Text>().text = title;
        newMenu.GetComponentInChildren<Button>().onClick.AddListener(onCLick);
        menuButtons.Add(newMenu);
    }

    private void showSaveButtonMenu()
    {
        // Clears the previous menu before the save buttons are added; Unity's Destroy takes effect
        // at the end of the frame.
        foreach (GameObject button in menuButtons)
        {
            Destroy(button);
        }

        spawnMenuButtonObj("save string", savingPreferences.onStringMenu);
        spawnMenuButtonObj("save integer", savingPreferences.onIntMenu);
        spawnMenuButtonObj("save decimal", savingPreferences.onDecimalMenu);
        spawnMenuButtonObj("save double", savingPreferences.onDoubleMenu);
        spawnMenuButtonObj("save float", savingPreferences.onFloatMenu);
        spawnMenuButtonObj("save boolean", savingPreferences.onBooleanMenu);
        spawnMenuButtonObj("save date time", savingPreferences.onDateTimeMenu);
        spawnMenuButtonObj("save list", savingPreferences.onListMenu);
        spawnMenuButtonObj("save dictionary", savingPreferences.onDictionaryMenu);
    }

    private void showLoadButtonMenu()
    {
        foreach (GameObject button in menuButtons)
        {
            Destroy(button);
        }

        spawnMenuButtonObj("load string", loadPreferences.onStringMenu);
        spawnMenuButtonObj("load integer", loadPreferences.onIntMenu);
        spawnMenuButtonObj("load decimal", loadPreferences.onDecimalMenu);
        spawnMenuButtonObj("load double", loadPreferences.onDoubleMenu);
        spawnMenuButtonObj("load float", loadPreferences.onFloatMenu);
        spawnMenuButtonObj("load boolean", loadPreferences.onBooleanMenu);
        spawnMenuButtonObj("load date time", loadPreferences.onDateTimeMenu);
        spawnMenuButtonObj("load list", loadPreferences.onListMenu);
        spawnMenuButtonObj("load dictionary", loadPreferences.onDictionaryMenu);
    }
}
