/*
 * Immutable bundle of the three time-display settings that BrabetroDateFormat also carries, fixed
 * at construction; the constructor takes the designator before the hour digits.
 */
namespace LORBEREL.Common.Dom
{
  public class BrabetroTimeFormat
  {
    private readonly HourDigitsType _hourDigits;
    private readonly AmPmDesignatorType _amPmDesignator;
    private readonly bool _trim00Minutes;

    public HourDigitsType HourDigits
    {
      get { return _hourDigits; }
    }

    public AmPmDesignatorType AmPmDesignator
    {
      get { return _amPmDesignator; }
    }

    public bool Trim00Minutes
    {
      get { return _trim00Minutes; }
    }

    public BrabetroTimeFormat(AmPmDesignatorType amPmDesignator, HourDigitsType hourDigits, bool trim00Minutes)
    {
      _hourDigits = hourDigits;
      _amPmDesignator = amPmDesignator;
      _trim00Minutes = trim00Minutes;
    }
  }
}
