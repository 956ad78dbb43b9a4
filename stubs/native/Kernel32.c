/* Stand-in for Kernel32.dll's SetDllDirectory. The converter stand-ins lie in the exe's folder,
 * where Mono looks first, so the directory is accepted and not needed. */
int SetDllDirectory(const char *path)
{
    (void)path;
    return 1;
}
