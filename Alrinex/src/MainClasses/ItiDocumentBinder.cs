/*
 * Limits the types that a layout file may name, when it is opened, to those a layout is made of:
 * the program's own objects and table sheet, and the plain values, lists and drawing types they
 * hold. Any other type ends the reading with a SerializationException, as a broken file does.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Alrinex.Extension;
using FarPoint.Win.Spread;

namespace Alrinex.MainClasses
{
  internal class ItiDocumentBinder : SerializationBinder
  {
    private static readonly Type[] KnownTypes = { typeof(string), typeof(decimal), typeof(DateTime),
      typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>),
      typeof(Bitmap), typeof(Color), typeof(PointF), typeof(RectangleF), typeof(SizeF), typeof(PaperSize), typeof(Padding) };

    public override Type BindToType(string assemblyName, string typeName)
    {
      Type type = Type.GetType(typeName + ", " + assemblyName);
      if (type == null || !Allowed(type))
        throw new SerializationException(typeName);
      return type;
    }

    private static bool Allowed(Type type)
    {
      if (type.IsArray)
        return Allowed(type.GetElementType());
      if (type.IsGenericType)
      {
        foreach (Type argument in type.GetGenericArguments())
          if (!Allowed(argument))
            return false;
        type = type.GetGenericTypeDefinition();
      }
      Assembly assembly = type.Assembly;
      return type.IsPrimitive || type.IsEnum || Array.IndexOf(KnownTypes, type) >= 0 ||
        assembly == typeof(ItiDocument).Assembly || assembly == typeof(Jalrelin4Linker).Assembly || assembly == typeof(SheetView).Assembly ||
        // the key comparer that a Dictionary saves with its entries
        (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(EqualityComparer<>));
    }
  }
}
