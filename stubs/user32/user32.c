/*
 * Stand-in for the two user32.dll calls of the editor (GetFocus, GetSystemMetrics), which Mono
 * lacks: not the Windows library. Mono maps [DllImport("user32.dll")] to libuser32.so beside the
 * exe; this file, built with gcc into that library, forwards both calls to Mono's own Windows Forms
 * through the embedding API that the mono executable exports (nothing is linked; the symbols
 * resolve from the executable at load time).
 *   GetFocus()            -> System.Windows.Forms.XplatUI.GetFocus(): the focused control's handle
 *   GetSystemMetrics(2)   -> SystemInformation.VerticalScrollBarWidth (SM_CXVSCROLL); other indexes 0
 * Build: gcc -shared -fPIC -o libuser32.so user32.c
 */
#include <stdint.h>
#include <stddef.h>

typedef struct _MonoImage MonoImage;
typedef struct _MonoClass MonoClass;
typedef struct _MonoMethod MonoMethod;
typedef struct _MonoObject MonoObject;

extern MonoImage *mono_image_loaded(const char *name);
extern MonoClass *mono_class_from_name(MonoImage *image, const char *name_space, const char *name);
extern MonoMethod *mono_class_get_method_from_name(MonoClass *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(MonoMethod *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);

/* Calls a static, parameterless method of System.Windows.Forms and returns its boxed result. */
static MonoObject *call_swf(const char *klass_name, const char *method_name)
{
	MonoImage *image = mono_image_loaded("System.Windows.Forms");
	MonoClass *klass;
	MonoMethod *method;
	MonoObject *exc = NULL;
	MonoObject *result;

	if (image == NULL)
		return NULL;
	klass = mono_class_from_name(image, "System.Windows.Forms", klass_name);
	if (klass == NULL)
		return NULL;
	method = mono_class_get_method_from_name(klass, method_name, 0);
	if (method == NULL)
		return NULL;
	result = mono_runtime_invoke(method, NULL, NULL, &exc);
	return exc != NULL ? NULL : result;
}

void *GetFocus(void)
{
	MonoObject *r = call_swf("XplatUI", "GetFocus");
	return r != NULL ? *(void **)mono_object_unbox(r) : NULL;
}

int GetSystemMetrics(int nIndex)
{
	MonoObject *r;

	if (nIndex != 2)
		return 0;
	r = call_swf("SystemInformation", "get_VerticalScrollBarWidth");
	return r != NULL ? *(int32_t *)mono_object_unbox(r) : 0;
}
