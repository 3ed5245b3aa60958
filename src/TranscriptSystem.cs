using UnityEngine;

/// <summary>
/// Transcript (dungeon) panel, opened with Escape outside City.
/// </summary>
public class TranscriptSystem : UIPanel<TranscriptSystem>
{
}
