/*
 * Payload bundling a BetConfig message with line mode and default bet values.
 */
using ProtoMessage;

public class BetConfigEventData : IEventData {
	public bool IsAllLine;
	public int BetBase;
	public int BetLineDefault;
	public BetConfig BetConfig;
}
