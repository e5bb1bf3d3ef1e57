/* A stand-in for the native block-model engine (BlockModel.dll), not rebuilt: it keeps the host
   services that the wrapper registers and whether plugins were loaded and started. */

static void *blockModelWrapper, *appUtils, *appUtilitiesWrapper;
static int pluginsLoaded, pluginsStarted;

void setBlockModelWrapper(void *wrapper) { blockModelWrapper = wrapper; }

void setAppUtils(void *wrapper) { appUtils = wrapper; }

void bmSetAppUtilitiesWrapper(void *wrapper) { appUtilitiesWrapper = wrapper; }

void LoadPluginsNative(void) { pluginsLoaded = 1; }

/* Plugins start only once they are loaded. */
void InitPluginsNative(void)
{
    if (pluginsLoaded)
        pluginsStarted = 1;
}

void *bmGetBlockModelWrapper(void) { return blockModelWrapper; }

void *bmGetAppUtils(void) { return appUtils; }

void *bmGetAppUtilitiesWrapper(void) { return appUtilitiesWrapper; }

int bmPluginsStarted(void) { return pluginsStarted; }
