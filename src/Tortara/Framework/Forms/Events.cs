using System;

/// <summary>
/// Used on the Current Document Grid when Locking a Document from a grid shared by two child windows
/// </summary>
public class LockDocEventArgs : EventArgs
{
    /// <summary>
    /// Name of the Child Window we are manipulating
    /// </summary>
    public readonly string InstanceName;

    /// <summary>
    /// The current Key stored in the grids Table Row[0] in the hidden ID row
    /// !!!The ID Stored here should indicate some unique Value, not necesarily the primary
    /// key of the table this child window derives from.   See Grid Table Creation.
    /// </summary>
    public readonly int InstanceKey;

    /// <summary>
    /// Constructor
    /// </summary>
    public LockDocEventArgs(string InstanceName, int InstanceKey)
    {
        // The key is any value that identifies the child window's document. It need not be the
        // table's primary key.
        this.InstanceName = InstanceName;
        this.InstanceKey = InstanceKey;
    }
}

/// <summary>
/// Used on the Current Document Grid when Unlocking a Document from a grid shared by two child windows
/// </summary>
public class UnlockDocEventArgs : EventArgs
{
    /// <summary>
    /// Name of the Child Window we are manipulating
    /// </summary>
    public readonly string InstanceName;

    /// <summary>
    /// Constructor
    /// </summary>
    public UnlockDocEventArgs(string InstanceName)
    {
        // Unlocking needs only the window name, with no document key, unlike LockDocEventArgs.
        this.InstanceName = InstanceName;
    }
}
