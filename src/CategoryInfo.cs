using System;

/// <summary>
/// One lobby category: its name and the names of its games, set in the inspector.
/// </summary>
[Serializable]
public class CategoryInfo
{
    public string name;
    public string[] games;
}
