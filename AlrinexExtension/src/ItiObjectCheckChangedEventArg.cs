/*
 * Immutable event data carrying an OBJ_CHECKED_PR value and a checked flag, both fixed at
 * construction and exposed through read-only properties.
 */
using System;

namespace Alrinex.Extension
{
    public class ItiObjectCheckChangedEventArg : EventArgs
    {
        private readonly OBJ_CHECKED_PR _changing_pr;
        private readonly bool _bIsChecked;

        public ItiObjectCheckChangedEventArg( OBJ_CHECKED_PR changed_pr, bool bIsChecked )
        {
            _changing_pr = changed_pr;
            _bIsChecked = bIsChecked;
        }


        /// <summary>
        /// Returns the constructor's changed_pr argument unchanged.
        /// </summary>
        public OBJ_CHECKED_PR ChnagedState
        {

            get { return _changing_pr; }
        }
        public bool IsChecked
        {

            get { return _bIsChecked; }

        }
    }
}
