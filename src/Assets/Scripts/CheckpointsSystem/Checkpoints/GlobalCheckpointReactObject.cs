/// <summary>
/// Watches a global checkpoint. OnInit subscribes to the global change event, and when whenCheck is
/// ONINIT or ALWAYS it reads the flag at once and passes it to React. OnDestroy unsubscribes
/// through Release.
/// </summary>
public class GlobalCheckpointReactObject : AbstractCheckpointReactObject
{
    private void OnDestroy()
    {
        Release();
    }

    protected override void Check()
    {
        React(SimpleQuest.Instance.Checkpoints.GetGlobalCheckPoint(key));
    }

    protected override void OnInit()
    {
        SimpleQuest.Instance.Checkpoints.OnGlobalCheckpointChanged += CheckpointChanged;
        if (whenCheck == CheckpointCheckTime.ONINIT || whenCheck == CheckpointCheckTime.ALWAYS)
            Check();
    }

    public override void Release()
    {
        SimpleQuest.Instance.Checkpoints.OnGlobalCheckpointChanged -= CheckpointChanged;
    }
}
