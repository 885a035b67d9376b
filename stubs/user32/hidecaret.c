/*
 * STAND-IN, not Windows: user32's HideCaret for Dravenex under Mono, which has no user32.dll.
 * Mono draws no native caret for its windows, so there is none to hide: it answers success.
 * Dravenex.dll.config maps user32.dll to this library, built as libhidecaret.so.
 */
int HideCaret(void *hWnd)
{
	(void)hWnd;
	return 1;
}
