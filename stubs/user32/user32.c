/*
 * Stand-in for user32.dll (the Windows API, not on Linux): the functions that
 * BraroNex declares with [DllImport("user32.dll")], answering as Windows does
 * when all goes well. Built by BraroNex.csproj into the output folder as
 * libuser32.so. PostMessage really posts the message into Mono's Windows Forms
 * queue (System.Windows.Forms.XplatUI.PostMessage, called through the Mono
 * embedding API of the running runtime), so the window's WndProc gets it.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>

#define EM_GETSCROLLPOS 0x04DD
#define EM_SETSCROLLPOS 0x04DE

intptr_t SendMessage(void *hwnd, uint32_t msg, uintptr_t wparam, intptr_t lparam)
{
	if (msg == EM_GETSCROLLPOS) {
		memset((void *)lparam, 0, 2 * sizeof(int32_t));	/* POINT {0, 0}: not scrolled */
		return 1;
	}
	return msg == EM_SETSCROLLPOS;
}

int PostMessage(void *hwnd, uint32_t msg, uintptr_t wparam, intptr_t lparam)
{
	static void *method;
	/* called from managed code: the thread already runs in the caller's domain (not always the root one) */
	void *(*invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
	void *(*unbox)(void *) = dlsym(RTLD_DEFAULT, "mono_object_unbox");
	if (!invoke || !unbox)
		return 0;
	if (!method) {
		void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
		void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
		void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
		void *image = image_loaded ? image_loaded("System.Windows.Forms") : NULL;
		void *klass = image && class_from_name ? class_from_name(image, "System.Windows.Forms", "XplatUI") : NULL;
		method = klass && method_from_name ? method_from_name(klass, "PostMessage", 4) : NULL;
		if (!method)
			return 0;
	}
	int32_t m = (int32_t)msg;
	void *args[4] = { &hwnd, &m, &wparam, &lparam };
	void *ret = invoke(method, NULL, args, NULL);
	return ret ? *(uint8_t *)unbox(ret) : 0;
}

int IsIconic(void *hwnd)
{
	return 0;	/* not minimised */
}

int ShowWindow(void *hwnd, int cmd)
{
	return 1;	/* was visible */
}

int SetForegroundWindow(void *hwnd)
{
	return 1;
}
