/*
 * Rebuilds the network buttons on each Setup, destroying the ones from the previous call, and
 * wires each button to Connect for its connection. Connect subscribes a pair of handlers to the
 * connection's outcome events and then starts connecting. Finish removes both handlers and passes
 * the outcome to the stored callback, which it then clears.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Offers the social networks to connect, one button each, made from the button prefab in the grid.
/// A tap hides the popup and connects that network; the outcome is reported once.
/// </summary>
public sealed class PopupSocialNetworksSelection : Popup
{
    [SerializeField]
    private UIGrid grid;

    [SerializeField]
    private UIEventButton networkButtonPrefab;

    private readonly List<GameObject> buttons = new List<GameObject>();

    private Action<bool> onConnectionFinished;

    public void Setup(IEnumerable<SocialConnection> connections, Action<bool> onConnectionFinished)
    {
        this.onConnectionFinished = onConnectionFinished;

        foreach (GameObject button in buttons)
        {
            Destroy(button);
        }

        buttons.Clear();
        foreach (SocialConnection connection in connections)
        {
            GameObject button = NGUITools.AddChild(grid.gameObject, networkButtonPrefab.gameObject);
            button.SetActive(true);
            button.GetComponentInChildren<UILabel>().text = connection.Name.ToString();
            // A copy made in each iteration for the lambda to capture, so every button connects
            // its own network.
            SocialConnection chosen = connection;
            button.GetComponent<UIEventButton>().Click += () => Connect(chosen);
            buttons.Add(button);
        }

        grid.Reposition();
    }

    private void Connect(SocialConnection connection)
    {
        Hide();

        // Both are declared first so that each lambda can refer to both handlers and remove them
        // together, whichever event fires.
        Action succeeded = null;
        Action failed = null;
        succeeded = () => Finish(connection, succeeded, failed, true);
        failed = () => Finish(connection, succeeded, failed, false);
        connection.ConnectSucceeded += succeeded;
        connection.ConnectFailed += failed;
        connection.Connect();
    }

    private void Finish(SocialConnection connection, Action succeeded, Action failed, bool isConnected)
    {
        connection.ConnectSucceeded -= succeeded;
        connection.ConnectFailed -= failed;

        if (onConnectionFinished != null)
        {
            var handler = onConnectionFinished;
            // Cleared before the call, so any later outcome reports nothing until Setup is called
            // again.
            onConnectionFinished = null;
            handler(isConnected);
        }
    }
}
