/// <summary>
/// Lists the four ways that movement can carry over when jumping.
/// </summary>
public enum MovementTransferOnJump {
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked
};
