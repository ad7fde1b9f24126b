/*
 * Flag values: AckComplete, 3, is Complete (1) combined with Ack (2).
 */
namespace GARTEFEN.WildRose.Gateway.Protocol;

[Flags]
public enum E_ProtocolAction
{
    eProtocolAction_None = 0,
    eProtocolAction_Complete = 1,
    eProtocolAction_Ack = 2,
    eProtocolAction_AckComplete = 3
}
