using UnityEngine;

/// <summary>
/// Death panel, opened when the hero's HP reaches 0.
/// </summary>
public class Died : UIPanel<Died>
{
}
