/// <summary>
/// Marks the global checkpoint named by key as true when triggered.
/// </summary>
public class GlobalCheckpointChangeObject : AbstractCheckpointChangeObject
{
    public override void ChangeChekpoint()
    {
        SimpleQuest.Instance.Checkpoints.SetGlobalCheckpoint(key, true);
    }
}
