/* Stand-in for QTConfig.dll, the device's mobile service: enabling the configuration succeeds
 * for any non-empty device id. */
int QT_EnableConfig(const char *uuid)
{
    return uuid != 0 && uuid[0] != '\0';
}
