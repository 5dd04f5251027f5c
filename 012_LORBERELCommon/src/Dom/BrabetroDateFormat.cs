/*
 * Describes how a date, and optionally a time of day, is shown: a format string, a separator, US
 * or international order, visibility flags, and hour, AM/PM and minute settings.
 * GetDefaultDateFormat builds a date-only preset, and SetDefaultTimeFormat turns time display on
 * over an existing instance. Equality and hashing use the same eight settings, while Clone also
 * copies LastKnownVisibilityState, which the comparison ignores. Several properties carry Json.NET
 * default-value attributes, so whether they appear in JSON depends on whether they match those
 * defaults.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Brabetro.Extensions.System;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Plain construction does not apply the DefaultValue attributes below, which only Json.NET
  /// reads, so a new instance starts with DateIsVisible false and the enums at their CLR defaults.
  /// </summary>
  [Serializable]
  public class BrabetroDateFormat : IEquatable<BrabetroDateFormat>, ICloneable<BrabetroDateFormat>
  {
    public const string DateTimePartsSeparator = ", ";

    public string FormatString { get; set; }
    [IgnoreDataMember]
    public string DateFormatString
    {
      get
      {
        // Returns FormatString unchanged and has no storage of its own.
        return this.FormatString;
      }
    }

    [IgnoreDataMember]
    public bool DateAndTimePartsAreHidden
    {
      // True only when both DateIsVisible and TimeIsVisible are false, which makes it the exact
      // negation of DateOrTimePartsAreVisible.
      get { return !this.DateIsVisible && !this.TimeIsVisible; }
    }

    [IgnoreDataMember]
    public bool DateOrTimePartsAreVisible
    {
      get { return this.DateIsVisible || this.TimeIsVisible; }
    }

    public char Separator { get; set; }

    public bool UseInternationalDateFormat { get; set; }

    /// <summary>
    /// Inverse view of UseInternationalDateFormat with no storage of its own: setting it to true
    /// sets UseInternationalDateFormat to false.
    /// </summary>
    [IgnoreDataMember]
    public bool UseUsDateFormat
    {
      get { return !UseInternationalDateFormat; }
      set { UseInternationalDateFormat = !value; }
    }

    /// <summary>
    /// IgnoreAndPopulate: a true value is left out of written JSON, and when the property is
    /// missing on read Json.NET fills in true, so JSON without it deserializes as visible.
    /// </summary>
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [System.ComponentModel.DefaultValue(true)]
    public bool DateIsVisible { get; set; }

    /// <summary>
    /// Ignore only: false is not written, and a missing value reads as false, the type's own
    /// default.
    /// </summary>
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
    [System.ComponentModel.DefaultValue(false)]
    public bool TimeIsVisible { get; set; }

    /// <summary>
    /// Same IgnoreAndPopulate scheme as DateIsVisible, with H here and AmPmLowerCase below as the
    /// omitted values.
    /// </summary>
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [System.ComponentModel.DefaultValue(HourDigitsType.H)]
    public HourDigitsType HourDigits { get; set; }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
    [System.ComponentModel.DefaultValue(AmPmDesignatorType.AmPmLowerCase)]
    public AmPmDesignatorType AmPmDesignator { get; set; }

    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
    [System.ComponentModel.DefaultValue(false)]
    public bool Trim00Minutes { get; set; }

    /// <summary>
    /// Not part of Equals or GetHashCode, though Clone copies it.
    /// </summary>
    public DatePartsVisibilityState LastKnownVisibilityState { get; set; }
    /// <summary>
    /// The flag picks both the order and UseInternationalDateFormat; true gives "d MMM", false
    /// gives "MMM d". Its Hh and None time settings differ from the attribute defaults, so they are
    /// written when serialized.
    /// </summary>
    public static BrabetroDateFormat GetDefaultDateFormat(bool useEuropeanDateFormat)
    {
      return new BrabetroDateFormat
      {
        FormatString = useEuropeanDateFormat ? "d MMM" : "MMM d",
        Separator = '/',
        UseInternationalDateFormat = useEuropeanDateFormat,
        DateIsVisible = true,
        TimeIsVisible = false,

        HourDigits = HourDigitsType.Hh,
        AmPmDesignator = AmPmDesignatorType.None,
        Trim00Minutes = false,


      };
    }

    /// <summary>
    /// Turns time display on using exactly the attribute default values for hours, designator and
    /// minute trimming, so in JSON output only TimeIsVisible changes. Date visibility and the
    /// format string are left as they are.
    /// </summary>
    public void SetDefaultTimeFormat()
    {
      TimeIsVisible = true;
      HourDigits = HourDigitsType.H;
      AmPmDesignator = AmPmDesignatorType.AmPmLowerCase;
      Trim00Minutes = false;
    }

    public bool Equals(BrabetroDateFormat other)
    {
      if (other == null)
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // Ordinal string comparison in which two null format strings count as equal;
      // LastKnownVisibilityState is not compared.
      return String.Equals(this.FormatString, other.FormatString)
        && Separator == other.Separator
        && UseInternationalDateFormat == other.UseInternationalDateFormat
        && DateIsVisible == other.DateIsVisible
        && TimeIsVisible == other.TimeIsVisible
        && HourDigits == other.HourDigits
        && AmPmDesignator == other.AmPmDesignator
        && Trim00Minutes == other.Trim00Minutes;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (ReferenceEquals(this, obj))
      {
        return true;
      }

      // Requires the exact same runtime type, so through this overload an instance of a derived
      // type never equals a base instance.
      return obj.GetType() == GetType() && Equals((BrabetroDateFormat)obj);
    }

    public override int GetHashCode()
    {
      // Folds the same eight fields that Equals compares, multiplying by 397 before each XOR, so
      // objects equal under Equals hash alike; a null FormatString contributes 0.
      return (((((((FormatString != null ? FormatString.GetHashCode() : 0) * 397 
        ^ Separator.GetHashCode()) * 397 
        ^ UseInternationalDateFormat.GetHashCode()) * 397 
        ^ DateIsVisible.GetHashCode()) * 397
        ^ TimeIsVisible.GetHashCode()) * 397
        ^ (int)HourDigits) * 397
        ^ (int)AmPmDesignator) * 397
        ^ Trim00Minutes.GetHashCode();
    }

    public static bool operator ==(BrabetroDateFormat left, BrabetroDateFormat right)
    {
      // ReferenceEquals avoids recursing into this operator. Two nulls are equal, and one null
      // alone is not.
      var leftIsNull = ReferenceEquals(left, null);
      var rightIsNull = ReferenceEquals(right, null);

      if (leftIsNull && rightIsNull)
      {
        return true;
      }

      if (leftIsNull || rightIsNull)
      {
        return false;
      }

      return left.Equals(right);
    }

    public static bool operator !=(BrabetroDateFormat left, BrabetroDateFormat right)
    {
      return !(left == right);
    }

    public BrabetroDateFormat Clone()
    {
      // Copies every settable property, including LastKnownVisibilityState, so a clone equals its
      // source under Equals.
      return new BrabetroDateFormat
      {
        FormatString = this.FormatString,
        Separator = this.Separator,
        UseInternationalDateFormat = this.UseInternationalDateFormat,
        DateIsVisible = this.DateIsVisible,
        TimeIsVisible = this.TimeIsVisible,
        HourDigits = this.HourDigits,
        AmPmDesignator = this.AmPmDesignator,
        Trim00Minutes = this.Trim00Minutes,
        LastKnownVisibilityState = this.LastKnownVisibilityState
      };
    }
  }
}
