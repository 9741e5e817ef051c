/*
 * Names the three attributes an object-list entry can switch, and the handler signatures for a
 * name change, an attribute switch and a selection.
 */
using System;

namespace Alrinex.Extension
{
    /// <summary>
    /// オブジェクト一覧の項目で切り替えられる属性（印刷・固定・透過）
    /// </summary>
    public enum OBJ_CHECKED_PR
    {
        PRINT,
        FIX,
        CLARITY
    }

    public delegate void ChangedObjectNameChangedEventHandler(object sender, ItiObjectNameChangedEventArg e);
    public delegate void ChangedObjectAttributeEventHandler(object sender, ItiObjectCheckChangedEventArg e);
    public delegate void ChangedObjectSelectEventHandler(object sender, ItiObjectSelectedEventArg e);
}
