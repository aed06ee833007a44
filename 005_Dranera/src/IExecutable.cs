/*
 * A unit of work started by Execute that raises Finished, with a quickness flag and debug text.
 */
using System;

public interface IExecutable
{
    bool IsQuick { get; }
    string DebugInfo { get; set; }

    event Action Finished;

    void Execute();
}
