/*
 * Stand-in, not part of the program: a library for LD_PRELOAD that makes uname() report the release
 * 6.1.0. Mono takes Environment.OSVersion from uname(), so the program reads version 6.1, which
 * RcEditor.get_windows_version takes for Windows 7. See the README for how to build and use it.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>
#include <sys/utsname.h>

int uname(struct utsname *buf)
{
    int (*real_uname)(struct utsname *) = (int (*)(struct utsname *))dlsym(RTLD_NEXT, "uname");
    int result = real_uname(buf);
    if (result == 0)
    {
        strcpy(buf->release, "6.1.0");
    }
    return result;
}
