// Stand-in for the NationalInstruments.SystemConfiguration core assembly and the chassis driver
// behind it, which no package registry serves. It talks to no hardware: each resource keeps its
// attributes in memory by numeric attribute ID, and a Filter matches resources by those attributes.
using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemConfiguration
{
  /// <summary>
  /// Thrown when a resource cannot report an attribute.
  /// </summary>
  public class SystemConfigurationException : Exception
  {
    public SystemConfigurationException(string message) : base(message)
    {
    }
  }

  /// <summary>
  /// The stand-in chassis: attribute values by numeric attribute ID.
  /// </summary>
  public class ResourceAccessor
  {
    private readonly Dictionary<int, object> _attributes = new Dictionary<int, object>();

    /// <summary>
    /// Stores an attribute, or returns it. Reading an ID that was never set throws
    /// SystemConfigurationException: the resource does not have that attribute.
    /// </summary>
    public object this[int id]
    {
      get
      {
        object value;
        if (!this._attributes.TryGetValue(id, out value))
          throw new SystemConfigurationException("The resource does not have attribute " + id + ".");
        return value;
      }
      set
      {
        this._attributes[id] = value;
      }
    }

    public int GetIntegerProperty(int id) => Convert.ToInt32(this[id]);

    public string GetStringProperty(int id) => Convert.ToString(this[id]);

    public double GetDoubleProperty(int id) => Convert.ToDouble(this[id]);
  }

  /// <summary>
  /// A registered property: a simple one is an attribute ID with its type, a complex one is built
  /// by its getter from the resource's accessor.
  /// </summary>
  public class ResourceProperty
  {
    public delegate object GetterDelegate(ResourceAccessor accessor);

    public delegate void SetterDelegate(ResourceAccessor accessor, object value);

    private ResourceProperty(Type type, int id, GetterDelegate getter)
    {
      this.Type = type;
      this.Id = id;
      this.Getter = getter;
    }

    internal Type Type { get; }

    internal int Id { get; }

    internal GetterDelegate Getter { get; }

    public static ResourceProperty RegisterSimpleType(Type type, int id) => new ResourceProperty(type, id, null);

    public static ResourceProperty RegisterComplexType(GetterDelegate getter, SetterDelegate setter) => new ResourceProperty(null, 0, getter);
  }

  /// <summary>
  /// A resource found on the system, read and written through its accessor.
  /// </summary>
  public class HardwareResource
  {
    private readonly ResourceAccessor _accessor;

    public HardwareResource(ResourceAccessor accessor)
    {
      this._accessor = accessor;
    }

    /// <summary>
    /// A complex property's getter result, or a simple property's attribute converted to the
    /// registered type.
    /// </summary>
    public object GetPropertyValue(ResourceProperty property)
    {
      if (property.Getter != null)
        return property.Getter(this._accessor);
      return Convert.ChangeType(this._accessor[property.Id], property.Type);
    }

    /// <summary>
    /// Stores the value converted to the simple property's registered type.
    /// </summary>
    public void SetPropertyValue(ResourceProperty property, object value)
    {
      this._accessor[property.Id] = Convert.ChangeType(value, property.Type);
    }
  }

  /// <summary>
  /// A property that a Filter can search by: an attribute ID with its type.
  /// </summary>
  public class FilterProperty
  {
    private FilterProperty(Type type, int id)
    {
      this.Type = type;
      this.Id = id;
    }

    internal Type Type { get; }

    internal int Id { get; }

    public static FilterProperty Register(Type type, int id) => new FilterProperty(type, id);
  }

  /// <summary>
  /// The values that a hardware search looks for, by attribute ID.
  /// </summary>
  public class Filter
  {
    private readonly Dictionary<int, object> _values = new Dictionary<int, object>();

    public void SetProperty(FilterProperty property, object value)
    {
      this._values[property.Id] = Convert.ChangeType(value, property.Type);
    }

    /// <summary>
    /// The driver's hardware search stood in: true when the resource has every attribute that the
    /// filter names, each equal to the filter's value once converted to that type.
    /// </summary>
    public bool Matches(HardwareResource resource)
    {
      foreach (KeyValuePair<int, object> pair in this._values)
      {
        object value;
        try
        {
          value = resource.GetPropertyValue(ResourceProperty.RegisterSimpleType(pair.Value.GetType(), pair.Key));
        }
        catch (SystemConfigurationException)
        {
          return false;
        }
        if (!pair.Value.Equals(value))
          return false;
      }
      return true;
    }
  }
}
