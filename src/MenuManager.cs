/*
 * Tracks which scene Menu is visible and switches between them by object or by name. Start must
 * run first: it collects every Menu in the scene, hides them all and shows the one named "Intro".
 * Each Show hides Menu.CurrentMenu before replacing and showing it, so one menu is visible at a
 * time.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuManager
{
    private static MenuManager s_Instance;
    public Dictionary<string, Menu> MenuDictionary;

    public static MenuManager Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new MenuManager();

            return s_Instance;
        }
    }

    /// <summary>
    /// Menus are keyed by GameObject name. Dictionary.Add throws if two menus share a name, and the
    /// final lookup throws if no menu is named "Intro".
    /// </summary>
    public void Start()
    {
        MenuDictionary = new Dictionary<string, Menu>();

        Menu[] allMenus = Object.FindObjectsOfType<Menu>();
        for (int i = 0; i < allMenus.Length; i++)
        {
            MenuDictionary.Add(allMenus[i].name, allMenus[i]);
            allMenus[i].Show(false);
        }

        Show(MenuDictionary["Intro"]);
    }

    public void Show(Menu menu)
    {
        Menu.CurrentMenu.Show(false);
        Menu.CurrentMenu = menu;
        Menu.CurrentMenu.Show(true);
    }

    /// <summary>
    /// Throws KeyNotFoundException for a name that Start did not register.
    /// </summary>
    public void Show(string menu)
    {
        Menu.CurrentMenu.Show(false);
        Menu.CurrentMenu = MenuDictionary[menu];
        Menu.CurrentMenu.Show(true);
    }

    public Menu GetCurrentMenu()
    {
        return Menu.CurrentMenu;
    }
}
