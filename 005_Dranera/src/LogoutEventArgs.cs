/*
 * Logout event data with one error flag, fixed at construction.
 */
using System;

public class LogoutEventArgs : EventArgs
{
    public LogoutEventArgs(bool errorOccured)
    {
        ErrorOccured = errorOccured;
    }

    public bool ErrorOccured { get; private set; }
}
