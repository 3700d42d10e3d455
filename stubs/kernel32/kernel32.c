/* Stand-in for Windows' kernel32.dll GlobalAddAtom, which Mono lacks: preload it with LD_PRELOAD. */
static unsigned short NextAtom = 0xC000;

unsigned short GlobalAddAtom(const char *name)
{
    return name ? NextAtom++ : 0;
}
