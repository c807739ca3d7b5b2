/// <summary>
/// Payload carrying the machineId integer for entering a slot machine.
/// </summary>
public class SlotEnterMachineEventData : IEventData {
	public int machineId;
}
