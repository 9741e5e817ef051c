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
    /// 設定した時点の複製（Mono のクリップボードは取り出す時に元のオブジェクトを直列化するため、切り取りで破棄した図形が空になる）
    /// </summary>
    private static T Snapshot<T>(T obj)
    {
      using (MemoryStream stream = new MemoryStream())
      {
        BinaryFormatter formatter = new BinaryFormatter();
        formatter.Serialize(stream, obj);
        stream.Position = 0;
        return (T)formatter.Deserialize(stream);
      }
    }
    /// <summary>
    /// クリップボードに図形または書式枠が含まれていればクリップボードをクリアする
    /// </summary>
    internal static void ClearClipboard()
    {
      DataObject dataObj = (DataObject)Clipboard.GetDataObject() ?? new DataObject();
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

      DataObject dataObjNew = new DataObject();
      if (dataObj.ContainsText(TextDataFormat.UnicodeText) ||
          dataObj.ContainsText(TextDataFormat.Text))
      {
        string clipboardTxt = dataObj.GetText();
        if (clipboardTxt != "")
        {
          dataObjNew.SetText(clipboardTxt);
        }
      }

      List<ItiDrawObject> clipBoardDrawObjects = new List<ItiDrawObject>();
      clipBoardDrawObjects.AddRange(list);
      dataObjNew.SetData(Snapshot(clipBoardDrawObjects));

      if (dataObj.GetDataPresent(typeof(ItiRect)))
      {
        ItiRect itiRect = dataObj.GetData(typeof(ItiRect)) as ItiRect;
        dataObjNew.SetData(itiRect);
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
        List<ItiDrawObject> clipBoardDrawObjects = dataObj.GetData(typeof(List<ItiDrawObject>)) as List<ItiDrawObject>;
        List<ItiDrawObject> clipBoardDrawObjectsNew = new List<ItiDrawObject>();
        clipBoardDrawObjectsNew.AddRange(clipBoardDrawObjects);
        dataObjNew.SetData(clipBoardDrawObjectsNew);
      }

      dataObjNew.SetData(Snapshot(itiRect));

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
        List<ItiDrawObject> clipBoardDrawObjects = dataObj.GetData(typeof(List<ItiDrawObject>)) as List<ItiDrawObject>;
        List<ItiDrawObject> clipBoardDrawObjectsNew = new List<ItiDrawObject>();
        clipBoardDrawObjectsNew.AddRange(clipBoardDrawObjects);
        dataObjNew.SetData(clipBoardDrawObjectsNew);
      }

      if (dataObj.GetDataPresent(typeof(ItiRect)))
      {
        ItiRect itiRect = dataObj.GetData(typeof(ItiRect)) as ItiRect;
        dataObjNew.SetData(itiRect);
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

      if (ItiApp.MainFrame.ForcedEdit_LabelTable != null)
      {
        List<ItiDrawObject> clipBoardDrawObjects = (List<ItiDrawObject>)dataObj.GetData(typeof(List<ItiDrawObject>));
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

      if (dataObj.GetDataPresent(typeof(List<ItiDrawObject>)))
      {
        List<ItiDrawObject> clipBoardDrawObjects = dataObj.GetData(typeof(List<ItiDrawObject>)) as List<ItiDrawObject>;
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
        ItiRect itiRect = dataObj.GetData(typeof(ItiRect)) as ItiRect;
        return itiRect;
      }

      return null;
    }
  }
}
