/// <summary>
/// Lists the four ways that movement can carry over when jumping.
/// </summary>
public enum FPSMovementTransferOnJump {
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked
}
;
