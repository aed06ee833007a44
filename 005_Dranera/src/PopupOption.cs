/*
 * An immutable pair of a shorthand string and an Action, which stays null when the one-argument
 * constructor is used.
 */
using System;

public sealed class PopupOption
{
    public PopupOption(string shorthand)
    {
        this.Shorthand = shorthand;
    }

    public PopupOption(string shorthand, Action action)
        : this(shorthand)
    {
        this.Action = action;
    }

    public Action Action { get; private set; }

    public string Shorthand { get; private set; }
}
