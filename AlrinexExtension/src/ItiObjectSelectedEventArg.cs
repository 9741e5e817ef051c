/*
 * Immutable event data carrying one selected flag, set once by the constructor and read through
 * IsSelected.
 */
using System;

namespace Alrinex.Extension
{
    public class ItiObjectSelectedEventArg : EventArgs
    {
        private readonly bool _bIsSelected;

        public ItiObjectSelectedEventArg( bool bIsSelected )
        {
            _bIsSelected = bIsSelected;
        }


        public bool IsSelected
        {
            get { return _bIsSelected; }
        }

    }
}
