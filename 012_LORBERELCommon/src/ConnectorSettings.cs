/*
 * Holds a connector's colour, visibility and line weight as observable properties, with value
 * equality over those three fields. The copy constructor writes the fields directly, while Copy
 * goes through the setters so each change passes through SetObservableProperty.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common
{
	[System.Serializable()]
	public class ConnectorSettings : ObservableObject, System.IEquatable<ConnectorSettings>
	{
		System.Drawing.Color _color;
		bool _isVisible;
		float _lineWeight = 1;

		public ConnectorSettings()
		{
		}

		public ConnectorSettings(ConnectorSettings connectorSettings) : base(connectorSettings)
		{
			_color = connectorSettings.Color;
			_isVisible = connectorSettings.IsVisible;
			_lineWeight = connectorSettings.LineWeight;
		}

		public System.Drawing.Color Color
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return _color; }
			set { this.SetObservableProperty(ref _color, value, () => Color); }
		}

		public bool IsVisible
		{
			get { return _isVisible; }
			set { this.SetObservableProperty(ref _isVisible, value, () => IsVisible); }
		}

		public float LineWeight
		{
			get { return _lineWeight; }
			set { this.SetObservableProperty(ref _lineWeight, value, () => LineWeight); }
		}

		public ConnectorThickness GetConnectorThickness()
		{
			// The float is cast straight to the enum, truncating toward zero, so 1.9 becomes the
			// member whose value is 1.
			return (ConnectorThickness)LineWeight;
		}

		public ConnectorThickness GetConnectorThicknessFromOldValue()
		{
			// These are exact float comparisons: only 0.1f gives Thin and only 0 gives Invisible.
			// Any other weight, including the default 1, maps to Thick.
			if (LineWeight == 0.1f)
			{
				return ConnectorThickness.Thin;
			}
			else if (LineWeight == 0f)
			{
				return ConnectorThickness.Invisible;
			}
			else
			{
				return ConnectorThickness.Thick;
			}
		}

		public bool Equals(ConnectorSettings other)
		{
			if (other is null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return _color.Equals(other._color) && _isVisible.Equals(other._isVisible) && _lineWeight.Equals(other._lineWeight);
		}

		public override bool Equals(object obj)
		{
			if (obj is null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// An exact type match is required, so a derived-type instance never equals a base
			// instance through this overload.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((ConnectorSettings)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Combines the same three fields that Equals compares, so equal settings hash
				// alike; unchecked lets the multiply by 397 wrap on overflow.
				var hashCode = _color.GetHashCode();
				hashCode = (hashCode * 397) ^ _isVisible.GetHashCode();
				hashCode = (hashCode * 397) ^ _lineWeight.GetHashCode();
				return hashCode;
			}
		}

		public static bool operator ==(ConnectorSettings left, ConnectorSettings right)
		{
			// Resolves to the static object.Equals, which gives true for two nulls and false for
			// one null before calling the overridden Equals.
			return Equals(left, right);
		}

		public static bool operator !=(ConnectorSettings left, ConnectorSettings right)
		{
			return !Equals(left, right);
		}

		public void Copy(ConnectorSettings source)
		{
			IsVisible = source.IsVisible;
			Color = source.Color;
			LineWeight = source.LineWeight;
		}
	}
}
