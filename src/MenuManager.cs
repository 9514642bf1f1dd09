/*
 * Keeps a stack of menus, of which only the top one is active: PushMenu hides the top and adds the
 * first menu with the given state, PopMenu hides and drops the top, and each then shows the new
 * top and records its state in GameManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuManager : MonoBehaviour
{
    public static MenuManager Instance;
    public BaseMenu[] menus;
    private List<BaseMenu> shown = new List<BaseMenu>();

    private void Awake()
    {
        Instance = this;
        // Needs GameManager.Instance already set, since ShowTop writes to it.
        PushMenu(GameManager.GameState.MainMenu);
    }

    public void PushMenu(GameManager.GameState state)
    {
        if (shown.Count > 0)
        {
            shown[shown.Count - 1].gameObject.SetActive(false);
        }
        shown.Add(System.Array.Find(menus, menu => menu.state == state));
        ShowTop();
    }

    public void PopMenu()
    {
        shown[shown.Count - 1].gameObject.SetActive(false);
        shown.RemoveAt(shown.Count - 1);
        ShowTop();
    }

    private void ShowTop()
    {
        BaseMenu top = shown[shown.Count - 1];
        top.gameObject.SetActive(true);
        GameManager.Instance.currentState = top.state;
    }
}
