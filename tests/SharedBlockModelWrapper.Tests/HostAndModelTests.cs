/*
 * Checks how host objects register with the engine and how owning wrappers free their native
 * objects. One test loads and starts plugins, registers model, UI and utilities hosts, then reads
 * the engine's proxies back to confirm they lead to those same hosts. Another saves a model to a
 * temporary file to check the overwrite rule, and the last disposes every owning wrapper twice.
 */
using System;
using System.IO;
using SharedBlockModelManaged;
using SharedBlockModelWrapper.Example;
using Xunit;

namespace SharedBlockModelWrapper.Tests
{
    public unsafe class HostAndModelTests
    {
        [Fact]
        public void RegisteredHostsHandTheEngineLiveProxiesAndASecondDisposeIsHarmless()
        {
            var model = new ModelHost();
            var ui = new UIHost();
            var utilities = new UtilitiesHost();
            BlockModelling.EnsurePluginsLoaded();
            // Plugins are loaded and started before any host is registered, and the started flag
            // is expected to read 1.
            BlockModelling.InitPlugins();
            BlockModelling.SetBlockModelWrapper(model);
            BlockModelling.SetAppUtils(ui);
            BlockModelling.SetSharedUtilitiesWrapper(utilities);

            Assert.Equal(1, NativeMethods.bmPluginsStarted());
            // Assert.Same checks identity, so the proxy must lead back to the exact host instance.
            Assert.Same(model, Module1.ProxyHost(NativeMethods.bmGetBlockModelWrapper()));
            Assert.Same(ui, Module1.ProxyHost(NativeMethods.bmGetAppUtils()));
            Assert.Same(utilities, Module1.ProxyHost(NativeMethods.bmGetAppUtilitiesWrapper()));
            Assert.False(utilities.AreDataPluginsLicenced());

            // Each host appears twice, so the second Dispose must not throw, and every proxy must
            // be null afterwards.
            foreach (IDisposable host in new IDisposable[] { model, ui, utilities, model, ui, utilities })
            {
                host.Dispose();
            }
            Assert.True(model.GetProxy() == null && ui.GetProxy() == null && utilities.GetProxy() == null);
        }

        [Fact]
        public void SaveModelSavesANewFileAndOverwritesOnlyWhenForced()
        {
            // A random name in the temp folder means the file does not exist before the first
            // save.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var model = new Model3();
            try
            {
                Assert.True(BlockModelling.SaveModel(model, file, BmSaveModelType.FREE_BLOCK_MODEL, false, false, null));
                Assert.True(File.Exists(file));
                // Saving again to the existing file fails with the default arguments, and passing
                // true as the fourth argument overwrites it. An empty path fails.
                Assert.False(BlockModelling.SaveModel(model, file, BmSaveModelType.FREE_BLOCK_MODEL));
                Assert.True(BlockModelling.SaveModel(model, file, BmSaveModelType.FREE_BLOCK_MODEL, true));
                Assert.False(BlockModelling.SaveModel(model, "", BmSaveModelType.CSV));
            }
            finally
            {
                // The finally block removes the file even when an assertion fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void DisposingAnOwningClassTwiceFreesItOnce()
        {
            // The same parameters object is wrapped by the report and also disposed on its own.
            // Afterwards its pointer must be null.
            var parameters = new BlockModelReportParameters();
            var owners = new IDisposable[]
            {
                new ConstraintQueue(), new BlockModelReblock(), parameters, new BlockModelReport(parameters),
                new AttrValue(NativeMethods.AttrValue_new("ox")), new Attr(NativeMethods.Attr_new("au", (int)TrueValueType.True_Type_DOUBLE)),
                new AttrList(NativeMethods.AttrList_new()), new Index(NativeMethods.Index_new(1)),
                new AttrValueList(NativeMethods.AttrValueList_new()),
            };
            foreach (IDisposable owner in owners)
            {
                owner.Dispose();
                // The second Dispose must find the object already freed and release nothing more.
                owner.Dispose();
            }
            Assert.True(parameters._ptr == null);
        }
    }
}
