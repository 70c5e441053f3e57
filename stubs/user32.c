/* Stand-in for the Windows host's User32.dll under Mono: ShowScrollBar returns without effect. */
int ShowScrollBar(void *handle, int bar, int show)
{
	return 1;
}
