public class GlobalCheckpointReactObject : AbstractCheckpointReactObject
{
    private void OnDestroy()
    {
    }

    protected override void Check()
    {
    }

    protected override void OnInit()
    {
    }

    public override void Release()
    {
    }
}
