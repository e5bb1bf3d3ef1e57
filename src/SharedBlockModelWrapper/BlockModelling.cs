/*
 * Forwards managed calls into the native BlockModel.dll engine: loading and initialising plugins,
 * handing the engine pointers to managed wrapper proxies, and saving models. Each Set method takes
 * a managed wrapper, casts the pointer from its GetProxy() to the native type the import expects
 * and passes it on. The SaveModel overloads fill any arguments they omit with false, false and
 * null, and all of them end in the six-argument overload, which calls Module1.SaveModel.
 */
using System;
using System.Runtime.InteropServices;
using SharedBlockModel;
using Shared.UI;

namespace SharedBlockModelWrapper
{
    public partial class BlockModelling
    {
        [DllImport("BlockModel.dll")] private static extern unsafe void setBlockModelWrapper(BlockModelWrapper* wrapper);
        [DllImport("BlockModel.dll")] private static extern unsafe void setAppUtils(Manager* wrapper);
        /// <summary>
        /// Unlike the other imports, this one states its calling convention explicitly; the rest
        /// use the DllImport default.
        /// </summary>
        [DllImport("BlockModel.dll", CallingConvention = CallingConvention.StdCall)] private static extern unsafe void bmSetAppUtilitiesWrapper(SharedUtilities.SharedUtilitiesWrapper* wrapper);
        [DllImport("BlockModel.dll")] private static extern void LoadPluginsNative();
        [DllImport("BlockModel.dll")] private static extern void InitPluginsNative();

        private static bool isInitialised = false;
        public static void EnsurePluginsLoaded() { LoadPluginsNative(); }

        public static void InitPlugins()
        {
            InitPluginsNative();
        }

        public static unsafe void SetBlockModelWrapper(SharedBlockModelWrapperWrapper wrapper)
        {
            setBlockModelWrapper((BlockModelWrapper*)wrapper.GetProxy());
        }

        public static unsafe void SetAppUtils(SharedUIManager wrapper)
        {
            setAppUtils((Manager*)wrapper.GetProxy());
        }
            
        public static unsafe void SetSharedUtilitiesWrapper(SharedUtilitiesWrapper wrapper)
        {
            bmSetAppUtilitiesWrapper((SharedUtilities.SharedUtilitiesWrapper*) wrapper.GetProxy());
        }

        /// <summary>
        /// Each SaveModel overload marshals its bool result as one byte, so native callers see a
        /// single-byte value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SaveModel(Model3 model, String modelName, SharedBlockModelManaged.BmSaveModelType outputType)
        {
            // Same as calling the full overload with forceSave and quietly both false and no
            // description.
            return SaveModel(model, modelName, outputType, false, false, null);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SaveModel(Model3 model, String modelName, SharedBlockModelManaged.BmSaveModelType outputType, [MarshalAs(UnmanagedType.U1)] bool forceSave)
        {
            return SaveModel(model, modelName, outputType, forceSave, false, null);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SaveModel(Model3 model, String modelName, SharedBlockModelManaged.BmSaveModelType outputType, [MarshalAs(UnmanagedType.U1)] bool forceSave, [MarshalAs(UnmanagedType.U1)] bool quietly)
        {
            return SaveModel(model, modelName, outputType, forceSave, quietly, null);
        }

        /// <summary>
        /// Saves the model under modelName in the given format; the engine answers whether it saved.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SaveModel(Model3 model, String modelName, SharedBlockModelManaged.BmSaveModelType outputType, [MarshalAs(UnmanagedType.U1)] bool forceSave, [MarshalAs(UnmanagedType.U1)] bool quietly, String description)
        {
            // The managed save type is cast to the native enum by its numeric value, so each
            // member of the two enums must keep the same value; a value with no matching member is
            // passed on unchecked.
            return Module1.SaveModel(model, modelName, (SharedBlockModel.BmSaveModelType)outputType, forceSave, quietly, description);
        }
    
    }
}
