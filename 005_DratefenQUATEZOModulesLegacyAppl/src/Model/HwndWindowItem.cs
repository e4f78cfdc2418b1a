/*
 * Pairs a native window handle with its owning HwndToolHost, title, seed string and link flag;
 * equality and hashing use only the handle, so two items for the same window match in sets and
 * lookups.
 */
using System;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model
{
    public class HwndWindowItem
    {
        public HwndWindowItem(int hwnd,HwndToolHost parentHost)
        {
            HWND = new IntPtr(hwnd);
            ParentHost = parentHost; 

        }
        public IntPtr HWND { get; private set; }
        public HwndToolHost ParentHost { get; set; }
        public string toolTitle { get; set; }

        public string SeedString { get; set; }

        public bool IsLinked { get; set; }


        public override bool Equals(object obj)
        {
            if(obj is HwndWindowItem)
            {
                return HWND == (obj as HwndWindowItem).HWND;
            
            }
            // Any other object, including null, cannot be this instance, so reference equality
            // yields false.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return HWND.ToInt32();  
        }


    }
}
