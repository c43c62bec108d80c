namespace Ixdezo.Common
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Keeps recently used file paths, newest at index 0 and capped at the constructor's capacity,
    /// and stores them through the Visual Basic application settings store.
    /// </summary>
    internal class MruFileList
    {
        private const string MRU_SECTION = "MRU";
        private const string MRU_COUNT_KEY = "Count";
        private const string MRU_ITEM_KEY = "Item";

        /// <summary>
        /// Only slots 0 to Count-1 hold current paths.
        /// </summary>
        private readonly string[] _items;

        public MruFileList(int maxCount) => _items = new string[maxCount];

        public int Count { get; private set; }

        public string this[int index] => _items[index];

        public string MenuCaption(int index)
        {
            var start = 0;
            var result = _items[index];
            var length = _items[index].Length;

            if (length > 32)
            {
                // Scanning backward, start remembers the leftmost backslash whose tail still fits
                // in 32 characters. Example: a 40-character path with backslashes at 5 and 20 sets
                // start to 20, then at 5 the tail is 35 characters, so the caption is "..." plus
                // the text from 20.
                for (var i = length - 1; i >= 0; i--)
                {
                    if (_items[index][i] == '\\')
                    {
                        if (length - i > 32)
                        {
                            result = start == 0 ? "..." + _items[index].Substring(i) : "..." + _items[index].Substring(start);
                            break;
                        }
                        else
                        {
                            start = i;
                        }
                    }
                }
            }

            // The ampersand turns the one-based number into the menu access key.
            return "&" + (index + 1) + "  " + result;
        }

        public void Add(string item)
        {
            var existingItemIndex = -1;

            for (var i = 0; i < Count; i++)
            {
                // Paths differing only in case count as the same entry.
                if (_items[i].Equals(item, StringComparison.OrdinalIgnoreCase))
                {
                    existingItemIndex = i;
                    break;
                }
            }

            int itemIndex;

            if (existingItemIndex == -1)
            {
                // When the list is full, Count stays put and the last slot becomes the target, so
                // the oldest path drops off.
                if (Count < _items.Length)
                {
                    Count++;
                }

                itemIndex = Count - 1;
            }
            else
            {
                itemIndex = existingItemIndex;
            }

            // Shifting everything above itemIndex down one overwrites that slot. An existing path
            // moves to the front without duplication. Example: a full list of four plus a new path
            // shifts 0-2 into 1-3.
            for (var i = itemIndex - 1; i >= 0; i--)
            {
                _items[i + 1] = _items[i];
            }

            _items[0] = item;
        }

        public void Save()
        {
            Microsoft.VisualBasic.Interaction.SaveSetting(Application.ProductName, MRU_SECTION, MRU_COUNT_KEY, Count.ToString());

            for (var i = 0; i < Count; i++)
            {
                Microsoft.VisualBasic.Interaction.SaveSetting(Application.ProductName, MRU_SECTION, MRU_ITEM_KEY + i, _items[i]);
            }
        }

        public void Load()
        {
            // The "0" default leaves the list empty when nothing was saved, and the stored count
            // decides how many ItemN keys are read.
            Count = int.Parse(Microsoft.VisualBasic.Interaction.GetSetting(Application.ProductName, MRU_SECTION, MRU_COUNT_KEY, "0"));

            for (var i = 0; i < Count; i++)
            {
                _items[i] = Microsoft.VisualBasic.Interaction.GetSetting(Application.ProductName, MRU_SECTION, MRU_ITEM_KEY + i, string.Empty);
            }
        }
    }
}
