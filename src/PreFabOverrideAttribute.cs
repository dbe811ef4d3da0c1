using System;

/// <summary>
/// Marks a field that a prefab instance may override.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class PreFabOverrideAttribute : Attribute
{
}
