/*
 * Keeps the user's fiber cable list in one file through a ManagedSetting. Every read and change
 * goes through GetDataList, which returns the two generic cables only while the store is empty and
 * the file does not exist yet. Adds and deletes fetch the current list, change it and push the
 * whole list back to memory and file. Because of this, the defaults become stored cables on the
 * first change. Cable names act as the key.
 */
using System.Collections.Generic;

namespace Sigma.Model.Data
{
    /// <summary>
    /// The user's fiber cables (customFiberCables.bin); the list starts with the two generic
    /// cables.
    /// </summary>
    public class CustomFiberCableManager
    {
        private readonly ManagedSetting<CustomFiberCableDbData> mStore;

        public CustomFiberCableManager(string filePath)
        {
            mStore = new ManagedSetting<CustomFiberCableDbData>(filePath);
        }

        public static CustomFiberCableDbData DefaultList()
        {
            CustomFiberCableDbData l_d = new CustomFiberCableDbData();
            l_d.CustomCables.Add(FiberCableDbData.Default());
            l_d.CustomCables.Add(FiberCableDbData.DefaultSingleMode());
            return l_d;
        }

        public CustomFiberCableDbData GetDataList()
        {
            CustomFiberCableDbData l_d = mStore.FetchData();
            // An empty list read from a file that exists stays empty; the defaults appear only
            // before the file is first written.
            if (l_d.CustomCables.Count == 0 && !System.IO.File.Exists(mStore.FilePath)) { l_d = DefaultList(); }
            return l_d;
        }

        public FiberCableDbData GetElementFromList(string name)
        {
            foreach (FiberCableDbData l_c in GetDataList().CustomCables)
            {
                // Names are compared exactly and case-sensitively, and the first match wins.
                if (l_c.Name == name) { return l_c; }
            }
            return null;
        }

        /// <summary>
        /// Adds the cable to the list; false when a cable of that name is there already.
        /// </summary>
        public bool AddElementAndPushToFile(FiberCableDbData cable)
        {
            // A duplicate name is refused before anything is written.
            if (GetElementFromList(cable.Name) != null) { return false; }
            CustomFiberCableDbData l_d = GetDataList();
            l_d.CustomCables.Add(cable);
            mStore.PushDataToMemoryAndFile(l_d);
            return true;
        }

        public void DeleteElementsAndPushToFile(string[] names)
        {
            CustomFiberCableDbData l_d = GetDataList();
            foreach (string l_name in names)
            {
                // Walking backwards lets RemoveAt drop every cable with that name without skipping
                // its neighbour. A name that is not found is ignored, and the list is pushed even
                // when nothing was removed.
                for (int i = l_d.CustomCables.Count - 1; i >= 0; i--)
                {
                    if (l_d.CustomCables[i].Name == l_name) { l_d.CustomCables.RemoveAt(i); }
                }
            }
            mStore.PushDataToMemoryAndFile(l_d);
        }

        public void DeleteAllDataAndResetDefaultList()
        {
            // Overwrites all custom cables with a fresh two-cable default list.
            mStore.PushDataToMemoryAndFile(DefaultList());
        }
    }
}
