/// <summary>
/// Watches a local scene checkpoint. OnInit subscribes to the local scene change event, and when
/// whenCheck is ONINIT or ALWAYS it reads the flag at once and passes it to React. OnDestroy
/// unsubscribes through Release.
/// </summary>
public class LocalSceneCheckpointReactObject : AbstractCheckpointReactObject
{
    private void OnDestroy()
    {
        Release();
    }

    protected override void Check()
    {
        React(SimpleQuest.Instance.Checkpoints.GetLocalSceneCheckPoint(key));
    }

    protected override void OnInit()
    {
        SimpleQuest.Instance.Checkpoints.OnLocalSceneCheckpointChanged += CheckpointChanged;
        if (whenCheck == CheckpointCheckTime.ONINIT || whenCheck == CheckpointCheckTime.ALWAYS)
            Check();
    }

    public override void Release()
    {
        SimpleQuest.Instance.Checkpoints.OnLocalSceneCheckpointChanged -= CheckpointChanged;
    }
}
