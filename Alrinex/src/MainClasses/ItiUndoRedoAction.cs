/*
 * Undo history of the objects on the paper. Before a change, the caller hands the current object
 * list to Add, which keeps a deep copy (Clone, with each object's Index and Name kept, groups with
 * their members). Undo gives back the last copy and keeps a copy of the list it replaces for Redo,
 * and the other way round. A new Add clears the redo history.
 */
using System.Collections.Generic;
using Alrinex.Objects;

namespace Alrinex.MainClasses
{
    /// <summary>
    /// オブジェクトの元に戻す・やり直しの履歴
    /// </summary>
    internal static class ItiUndoRedoAction
    {
        /// <summary>履歴の最大数</summary>
        private const int MaxHistory = 50;

        private static readonly List<List<ItiDrawObject>> m_listUndo = new List<List<ItiDrawObject>>();
        private static readonly List<List<ItiDrawObject>> m_listRedo = new List<List<ItiDrawObject>>();

        /// <summary>
        /// 変更前の状態を保存する
        /// </summary>
        public static void Add(List<ItiDrawObject> listObjects)
        {
            m_listUndo.Add(Snapshot(listObjects));
            if (m_listUndo.Count > MaxHistory) m_listUndo.RemoveAt(0);
            m_listRedo.Clear();
        }

        public static bool CanUndo()
        {
            return m_listUndo.Count > 0;
        }

        public static bool CanRedo()
        {
            return m_listRedo.Count > 0;
        }

        public static void ClearHistory()
        {
            m_listUndo.Clear();
            m_listRedo.Clear();
        }

        /// <summary>
        /// 一つ前の状態を返す（現在の状態はやり直し用に保存）。無ければ null
        /// </summary>
        public static List<ItiDrawObject> Undo(List<ItiDrawObject> listCurrent)
        {
            return Move(m_listUndo, m_listRedo, listCurrent);
        }

        /// <summary>
        /// 元に戻した状態をやり直す（現在の状態は元に戻す用に保存）。無ければ null
        /// </summary>
        public static List<ItiDrawObject> Redo(List<ItiDrawObject> listCurrent)
        {
            return Move(m_listRedo, m_listUndo, listCurrent);
        }

        private static List<ItiDrawObject> Move(List<List<ItiDrawObject>> listFrom, List<List<ItiDrawObject>> listTo, List<ItiDrawObject> listCurrent)
        {
            if (listFrom.Count == 0) return null;
            List<ItiDrawObject> listState = listFrom[listFrom.Count - 1];
            listFrom.RemoveAt(listFrom.Count - 1);
            listTo.Add(Snapshot(listCurrent));
            // 履歴から外した複製なので、そのまま返す
            return listState;
        }

        /// <summary>
        /// 一覧を深く複製する（番号と名前はそのまま）
        /// </summary>
        private static List<ItiDrawObject> Snapshot(List<ItiDrawObject> listObjects)
        {
            List<ItiDrawObject> listCopy = new List<ItiDrawObject>();
            if (listObjects == null) return listCopy;
            foreach (ItiDrawObject obj in listObjects)
                listCopy.Add(Copy(obj));
            return listCopy;
        }

        private static ItiDrawObject Copy(ItiDrawObject obj)
        {
            ItiDrawObject copy = (ItiDrawObject)obj.Clone();
            copy.Index = obj.Index;
            copy.Name = obj.Name;
            copy.SetSelection = false;
            copy.SetCopying = false;
            copy.m_bIsCreating = false;
            ItiGroup group = obj as ItiGroup;
            ItiGroup groupCopy = copy as ItiGroup;
            if (group != null && groupCopy != null)
            {
                for (int i = 0; i < group.m_listGroupObject.Count && i < groupCopy.m_listGroupObject.Count; i++)
                {
                    groupCopy.m_listGroupObject[i].Index = group.m_listGroupObject[i].Index;
                    groupCopy.m_listGroupObject[i].Name = group.m_listGroupObject[i].Name;
                    groupCopy.m_listGroupObject[i].SetSelection = false;
                }
            }
            return copy;
        }
    }
}
