/*
 * Maps element names, compared without regard to case, to WDR_Object subtypes and creates new
 * instances through their public parameterless constructors.
 */
using System;
using System.Collections.Generic;

namespace GARTEFEN.WildRose.Drawing.Object
{
  // WDR_Object派生クラス登録管理
  public static class WDR_ObjectFactory
  {
    private static readonly Dictionary<string, Type> _registry = new(StringComparer.OrdinalIgnoreCase);

    public static void Register(string elementName, Type objectType)
    {
      if (string.IsNullOrWhiteSpace(elementName))
      {
        throw new ArgumentException("Element name is null or empty", nameof(elementName));
      }

      if (!typeof(WDR_Object).IsAssignableFrom(objectType))
      {
        throw new ArgumentException(
          $"Type '{objectType.Name}' must inherit from WDR_Object",
          nameof(objectType));
      }

      // Registering a name again, even in another letter case, replaces the earlier type.
      _registry[elementName] = objectType;
    }

    public static WDR_Object? Create(string elementName)
    {
      // Unknown names and types whose construction throws both yield null, so callers must check
      // the result.
      if (_registry.TryGetValue(elementName, out var type))
      {
        try
        {
          return Activator.CreateInstance(type) as WDR_Object;
        }
        catch (Exception)
        {
          return null;
        }
      }
      return null;
    }

    // レジストリをクリアする
    public static void Clear()
    {
      _registry.Clear();
    }
  }
}
