/*
 * Keeps drawing objects and one format frame (ItiRect) on the system clipboard as BinaryFormatter
 * byte arrays, each stored under its type's full name, next to any plain text. Each setter reads
 * the current clipboard, builds a new DataObject, copies across whichever of the other entries are
 * present, adds its own entry and replaces the clipboard. Copying shapes therefore keeps copied
 * text, and copying text keeps copied shapes. The Get methods deserialize a new copy on every
 * call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Alrinex.Objects;

namespace Alrinex.MainClasses
{
  public static class ItiClipboard
  {
    /// <summary>
    /// 設定した時点の直列化データ（Mono のクリップボードは取り出すたびに格納オブジェクトを複製して OnDeserialized を走らせ、
    /// 複製が計算用シートに古い文字列を書き込むため、図形は貼り付ける時にだけ復元する）
    /// </summary>
    private static byte[] Stored(object obj)
    {
      using (MemoryStream stream = new MemoryStream())
      {
        new BinaryFormatter().Serialize(stream, obj);
        return stream.ToArray();
      }
    }
    /// <summary>
    /// Reads the bytes stored under typeof(T).FullName, which is the key the setters use with
    /// Stored. If that format is missing or does not hold a byte array, null is returned instead of
    /// an exception.
    /// </summary>
    private static T Restored<T>(DataObject dataObj) where T : class
    {
      byte[] data = dataObj.GetData(typeof(T).FullName) as byte[];
      if (data == null)
        return null;
      using (MemoryStream stream = new MemoryStream(data))
        return (T)new BinaryFormatter().Deserialize(stream);
    }
    /// <summary>
    /// クリップボードに図形または書式枠が含まれていればクリップボードをクリアする
    /// </summary>
    internal static void ClearClipboard()
    {
      // GetDataObject can return null when the clipboard is empty, so an empty DataObject is used
      // instead and every presence check below reports false.
      DataObject dataObj = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
      // GetDataPresent with a Type looks for the format named by that type's full name, which
      // matches the storing key. If either entry is present, Clear removes everything, including
      // text.
      if ((dataObj.GetDataPresent(typeof(ItiRect))) ||
          (dataObj.GetDataPresent(typeof(List<ItiDrawObject>))))
      {
        Clipboard.Clear();
      }
    }
    /// <summary>
    /// list listesini panoya koyar.
    /// </summary>
    internal static void SetData(List<ItiDrawObject> list)
    {
      DataObject dataObj = (DataObject)Clipboard.GetDataObject() ?? new DataObject();

      // A new DataObject is built instead of editing the current one, so any entry not copied
      // across is lost when it replaces the clipboard.
      DataObject dataObjNew = new DataObject();
      if (dataObj.ContainsText(TextDataFormat.UnicodeText) ||
          dataObj.ContainsText(TextDataFormat.Text))
      {
        string clipboardTxt = dataObj.GetText();
        // Empty text is dropped here, while the ItiRect overload copies the text even when it is
        // empty.
        if (clipboardTxt != "")
        {
          dataObjNew.SetText(clipboardTxt);
        }
      }

      // The list is copied and serialized at once, so the clipboard holds the objects as they were
      // at copy time.
      List<ItiDrawObject> clipBoardDrawObjects = new List<ItiDrawObject>();
      clipBoardDrawObjects.AddRange(list);
      dataObjNew.SetData(typeof(List<ItiDrawObject>).FullName, Stored(clipBoardDrawObjects));

      if (dataObj.GetDataPresent(typeof(ItiRect)))
      {
        // The existing format frame is passed on in whatever form GetData returns, without being
        // deserialized.
        dataObjNew.SetData(typeof(ItiRect).FullName, dataObj.GetData(typeof(ItiRect)));
      }

      try
      {
        // Passing true keeps the data available after the application exits. A failure is only
        // logged, and the previous clipboard contents stay.
        Clipboard.SetDataObject(dataObjNew, true);
      }
      catch (Exception ex)
      {
        ItiApp.WriteBJYLogFile(ex.Message);
      }
    }
    /// <summary>
    /// itiRect を書式枠としてクリップボードに設定する
    /// </summary>
    internal static void SetData(ItiRect itiRect)
    {
      DataObject dataObj = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
      DataObject dataObjNew = new DataObject();

      if (dataObj.ContainsText(TextDataFormat.UnicodeText) ||
          dataObj.ContainsText(TextDataFormat.Text))
      {
        string clipboardTxt = dataObj.GetText();
        dataObjNew.SetText(clipboardTxt);
      }

      if (dataObj.GetDataPresent(typeof(List<ItiDrawObject>)))
      {
        dataObjNew.SetData(typeof(List<ItiDrawObject>).FullName, dataObj.GetData(typeof(List<ItiDrawObject>)));
      }

      dataObjNew.SetData(typeof(ItiRect).FullName, Stored(itiRect));

      try
      {
        Clipboard.SetDataObject(dataObjNew, true);
      }
      catch (Exception ex)
      {
        ItiApp.WriteBJYLogFile(ex.Message);
      }
    }
    /// <summary>
    /// Text data only
    /// </summary>
    internal static void SetData(string strClipTxt)
    {
      DataObject dataObj = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
      DataObject dataObjNew = new DataObject();

      dataObjNew.SetText(strClipTxt);

      if (dataObj.GetDataPresent(typeof(List<ItiDrawObject>)))
      {
        dataObjNew.SetData(typeof(List<ItiDrawObject>).FullName, dataObj.GetData(typeof(List<ItiDrawObject>)));
      }

      if (dataObj.GetDataPresent(typeof(ItiRect)))
      {
        dataObjNew.SetData(typeof(ItiRect).FullName, dataObj.GetData(typeof(ItiRect)));
      }

      try
      {
        Clipboard.SetDataObject(dataObjNew, true);
      }
      catch (Exception ex)
      {
        ItiApp.WriteBJYLogFile(ex.Message);
      }
    }
    /// <summary>
    /// クリップボードに図形を含んでいるかどうか調べる
    /// </summary>
    internal static bool ContainsObjects()
    {
      DataObject dataObj = (DataObject)Clipboard.GetDataObject() ?? new DataObject();

      // When ForcedEdit_LabelTable is set, the list is deserialized and counts only if at least
      // one element is an ItiRect. For example, [ItiImage, ItiRect] gives true, while [ItiImage]
      // or a missing list gives false. Otherwise only the presence of the format is checked.
      if (ItiApp.MainFrame.ForcedEdit_LabelTable != null)
      {
        List<ItiDrawObject> clipBoardDrawObjects = Restored<List<ItiDrawObject>>(dataObj);
        bool result = false;

        if (clipBoardDrawObjects != null)
        {
          for (int i = 0; i < clipBoardDrawObjects.Count; i++)
          {
            if (clipBoardDrawObjects[i] is ItiRect)
            {
              result = true;
              break;
            }
          }
        }

        return result;
      }
      else
      {
        return dataObj.GetDataPresent(typeof(List<ItiDrawObject>));
      }
    }
    /// <summary>
    /// クリップボードに書式枠を含んでいるかどうか調べる
    /// </summary>
    internal static bool ContainsFormat()
    {
      DataObject dataObj = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
      return dataObj.GetDataPresent(typeof(ItiRect));
    }
    /// <summary>
    /// クリップボードから オブジェクト配列の取得
    /// </summary>
    internal static List<ItiDrawObject> GetObjects()
    {
      DataObject dataObj = (DataObject)Clipboard.GetDataObject() ?? new DataObject();

      // Returns null when no shapes are stored. Because each call deserializes again, pasting
      // twice gives two independent sets of objects.
      if (dataObj.GetDataPresent(typeof(List<ItiDrawObject>)))
      {
        List<ItiDrawObject> clipBoardDrawObjects = Restored<List<ItiDrawObject>>(dataObj);
        return clipBoardDrawObjects;
      }
      return null;
    }
    /// <summary>
    /// クリップボードから ItiRectの取得
    /// </summary>
    internal static ItiRect GetFormat()
    {
      DataObject dataObj = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
      if (dataObj.GetDataPresent(typeof(ItiRect)))
      {
        ItiRect itiRect = Restored<ItiRect>(dataObj);
        return itiRect;
      }

      return null;
    }
  }
}
