/// <summary>
/// The game's server client: ClientBase for the slot game, reachable through Instance.
/// </summary>
public class ClientGameSlot : ClientBase
{
    public static ClientGameSlot Instance;

    protected override void Awake()
    {
        // Set before ClientBase.Awake, whose Intial and handlers may already reach Instance.
        Instance = this;
        base.Awake();
    }
}
