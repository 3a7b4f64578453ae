/* Stand-in for user32.dll's InSendMessage, which mono finds nowhere on this system. The build compiles this
   file into libuser32.so beside the assemblies, where mono looks for user32.dll. It answers false: no
   message sent from another thread is being handled. */
int InSendMessage(void)
{
    return 0;
}
