/*
 * Immutable event data carrying the new name given to the constructor, stored as passed, null
 * included, and read through NewName.
 */
using System;

namespace Alrinex.Extension
{
    public class ItiObjectNameChangedEventArg : EventArgs
    {
        private readonly String _strNewName;

        public ItiObjectNameChangedEventArg( String strNewName )
        {
            _strNewName = strNewName;
        }

        public String NewName
        {
            get { return _strNewName; }
        }
    }
}
