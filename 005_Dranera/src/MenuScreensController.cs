using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one menu screen at a time and remembers the screens shown before, so Back returns to
/// them. The screens are found in the scene, shown or not; the start screen set in the scene is
/// shown first.
/// </summary>
public class MenuScreensController : Singleton<MenuScreensController>
{
    private readonly Stack<MenuScreen> history = new Stack<MenuScreen>();

    [SerializeField]
    private MenuScreen startScreen;

    public MenuScreen CurrentScreen { get; private set; }

    /// <summary>
    /// Shows the opponent selection map; isRescanNecessary asks it for new opponents.
    /// </summary>
    public static void ShowMap(bool isRescanNecessary)
    {
        OpponentSelectionScreen map = Instance.GetScreen<OpponentSelectionScreen>();
        map.IsRescanNecessary = isRescanNecessary;
        Instance.ShowScreen<OpponentSelectionScreen>();
    }

    public T GetScreen<T>() where T : MenuScreen
    {
        return (T)GetScreen(typeof(T));
    }

    /// <summary>
    /// The screen of the type in the scene, or null when the scene has none.
    /// </summary>
    public MenuScreen GetScreen(Type screenType)
    {
        return (MenuScreen)FindObjectOfType(screenType, true);
    }

    public void ShowScreen<T>() where T : MenuScreen
    {
        ShowScreen(typeof(T));
    }

    /// <summary>
    /// Hides the current screen, remembers it for Back, and shows the screen of the type.
    /// </summary>
    public void ShowScreen(Type screenType)
    {
        MenuScreen screen = GetScreen(screenType);
        if (CurrentScreen != null && CurrentScreen != screen)
        {
            history.Push(CurrentScreen);
        }

        SwitchTo(screen);
    }

    protected void Start()
    {
        if (startScreen != null)
        {
            SwitchTo(startScreen);
        }
    }

    public void HideCurrentScreen()
    {
        if (CurrentScreen != null)
        {
            history.Push(CurrentScreen);
            CurrentScreen.Hide();
            CurrentScreen = null;
        }
    }

    /// <summary>
    /// Shows the screen shown before the current one; with no earlier screen nothing changes.
    /// </summary>
    public void Back()
    {
        if (history.Count > 0)
        {
            SwitchTo(history.Pop());
        }
    }

    private void SwitchTo(MenuScreen screen)
    {
        if (CurrentScreen != null)
        {
            CurrentScreen.Hide();
        }

        CurrentScreen = screen;
        screen.Show();
    }
}
