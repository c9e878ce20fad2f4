/*
 * Holds one vehicle record's tuning values in memory and keeps them in step with GDEDataManager,
 * which stores each value under a composite key made of the record key, an underscore and a
 * per-field name. Values arrive through LoadFromDict, which copies them from a dictionary keyed by
 * bare field names. When that dictionary is null, LoadFromDict hands off to LoadFromSavedData,
 * which reads each composite key and passes the field's current value as the fallback. Property
 * setters write back to the manager only when a value actually changes. The Reset methods call
 * ResetToDefault for a field and then re-read the affected fields from the record dictionary that
 * the manager returns.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Each instance is bound to one record through _key, and every storage read and write in this
	/// class is prefixed with it. Two instances that hold the same key therefore read and write the
	/// same stored entries.
	/// </summary>
	public class GDEvehicleData : IGDEData
	{
		/// <summary>
		/// Leaves the record key empty, so setters and Reset methods called before a Load method
		/// build their storage keys from that empty prefix rather than from a real record.
		/// </summary>
		public GDEvehicleData()
		{
			_key = string.Empty;
		}

		/// <summary>
		/// Binds the instance to a record without loading anything. Fields keep their C# defaults
		/// (0 for floats, null for Name, a zero Vector2) until a Load method runs, but setters
		/// already write under this key.
		/// </summary>
		public GDEvehicleData( string key )
		{
			// The key is stored exactly as given; no check for null or empty is made here.
			_key = key;
		}

		#region Serialized Fields
		
		/// <summary>
		/// Cached copies of the record's values. LoadFromDict, LoadFromSavedData and the Reset
		/// methods assign these fields directly and bypass the setters, so loading or resetting
		/// never triggers a write back to the manager.
		/// </summary>
		private float _BodyMass;	
		private float _ForwardFrontWheelSpeed;	
		private float _FrontWheelMass;	
		private float _FrontWheelSuspension;	
		private float _ForwardBackWheelSpeed;	
		private float _BackWheelMass;	
		private float _BackWheelSuspension;	
		private float _FrontWheelFriction;	
		private float _BackWheelFriction;	
		private float _FrontDampingRatio;	
		private float _BackDampingRatio;	
		private float _BackwardFrontWheelSpeed;	
		private float _BackwardBackWheelSpeed;	
		private float _ForwardFrontWheelTorque;	
		private float _ForwardBackWheelTorque;	
		private float _BackwardFrontWheelTorque;	
		private float _BackwardBackWheelTorque;	
		private float _BreakFrontWheelTorque;	
		private float _BreakBackWheelTorque;	
		private float _FrontWheelBounciness;	
		private float _BackWheelBounciness;	
		private float _RotateTorque;	
		private float _LandFriction;	
		private float _OilTank;	
		private float _AngularDrag;	
		private float _DownForce;	
		private float _ForwardPower;	
		private float _backPower;	
		private float _widdershins;	
		/// <summary>
		/// Name is the only string value. It goes through TryGetString, GetString and SetString
		/// instead of the float helpers.
		/// </summary>
		private string _Name;	
		/// <summary>
		/// Handled as a single value through the Vector2 overloads of the manager and the
		/// dictionary helpers, not as two separate floats.
		/// </summary>
		private Vector2 _CenterOfMasOffset;	
		
		#endregion //Serialized Fields
		#region Public Properties
		/// <summary>
		/// The getter returns only the cached field and does not query the manager, so it shows the
		/// last load, set or reset made through this instance.
		/// </summary>
		public float BodyMass
		{
			get
			{
				return _BodyMass;
			}
			set
			{
				// The write is skipped when the value is unchanged, so repeating the same
				// assignment costs no storage call. Because a float NaN is never equal to itself,
				// assigning NaN always passes this check and is always written.
				if (_BodyMass != value)
				{
					_BodyMass = value;
					// Builds the composite key from the record key, an underscore and the field
					// name. For a record key vehicle1 this writes vehicle1_BodyMass, the same
					// string LoadFromSavedData reads back into _BodyMass.
					GDEDataManager.SetFloat( _key + "_" + BodyMassKey, _BodyMass );
				}
			}
		}
		/// <summary>
		/// Kept in a field and key separate from ForwardBackWheelSpeed, so the two values are set,
		/// saved and reset independently. Every float property from here to widdershins repeats the
		/// BodyMass steps: compare, update the cache, then persist with SetFloat.
		/// </summary>
		public float ForwardFrontWheelSpeed
		{
			get
			{
				return _ForwardFrontWheelSpeed;
			}
			set
			{
				if (_ForwardFrontWheelSpeed != value)
				{
					_ForwardFrontWheelSpeed = value;
					GDEDataManager.SetFloat( _key + "_" + ForwardFrontWheelSpeedKey, _ForwardFrontWheelSpeed );
				}
			}
		}
		public float FrontWheelMass
		{
			get
			{
				return _FrontWheelMass;
			}
			set
			{
				if (_FrontWheelMass != value)
				{
					_FrontWheelMass = value;
					GDEDataManager.SetFloat( _key + "_" + FrontWheelMassKey, _FrontWheelMass );
				}
			}
		}
		public float FrontWheelSuspension
		{
			get
			{
				return _FrontWheelSuspension;
			}
			set
			{
				if (_FrontWheelSuspension != value)
				{
					_FrontWheelSuspension = value;
					GDEDataManager.SetFloat( _key + "_" + FrontWheelSuspensionKey, _FrontWheelSuspension );
				}
			}
		}
		public float ForwardBackWheelSpeed
		{
			get
			{
				return _ForwardBackWheelSpeed;
			}
			set
			{
				if (_ForwardBackWheelSpeed != value)
				{
					_ForwardBackWheelSpeed = value;
					GDEDataManager.SetFloat( _key + "_" + ForwardBackWheelSpeedKey, _ForwardBackWheelSpeed );
				}
			}
		}
		public float BackWheelMass
		{
			get
			{
				return _BackWheelMass;
			}
			set
			{
				if (_BackWheelMass != value)
				{
					_BackWheelMass = value;
					GDEDataManager.SetFloat( _key + "_" + BackWheelMassKey, _BackWheelMass );
				}
			}
		}
		public float BackWheelSuspension
		{
			get
			{
				return _BackWheelSuspension;
			}
			set
			{
				if (_BackWheelSuspension != value)
				{
					_BackWheelSuspension = value;
					GDEDataManager.SetFloat( _key + "_" + BackWheelSuspensionKey, _BackWheelSuspension );
				}
			}
		}
		public float FrontWheelFriction
		{
			get
			{
				return _FrontWheelFriction;
			}
			set
			{
				if (_FrontWheelFriction != value)
				{
					_FrontWheelFriction = value;
					GDEDataManager.SetFloat( _key + "_" + FrontWheelFrictionKey, _FrontWheelFriction );
				}
			}
		}
		public float BackWheelFriction
		{
			get
			{
				return _BackWheelFriction;
			}
			set
			{
				if (_BackWheelFriction != value)
				{
					_BackWheelFriction = value;
					GDEDataManager.SetFloat( _key + "_" + BackWheelFrictionKey, _BackWheelFriction );
				}
			}
		}
		public float FrontDampingRatio
		{
			get
			{
				return _FrontDampingRatio;
			}
			set
			{
				if (_FrontDampingRatio != value)
				{
					_FrontDampingRatio = value;
					GDEDataManager.SetFloat( _key + "_" + FrontDampingRatioKey, _FrontDampingRatio );
				}
			}
		}
		public float BackDampingRatio
		{
			get
			{
				return _BackDampingRatio;
			}
			set
			{
				if (_BackDampingRatio != value)
				{
					_BackDampingRatio = value;
					GDEDataManager.SetFloat( _key + "_" + BackDampingRatioKey, _BackDampingRatio );
				}
			}
		}
		public float BackwardFrontWheelSpeed
		{
			get
			{
				return _BackwardFrontWheelSpeed;
			}
			set
			{
				if (_BackwardFrontWheelSpeed != value)
				{
					_BackwardFrontWheelSpeed = value;
					GDEDataManager.SetFloat( _key + "_" + BackwardFrontWheelSpeedKey, _BackwardFrontWheelSpeed );
				}
			}
		}
		public float BackwardBackWheelSpeed
		{
			get
			{
				return _BackwardBackWheelSpeed;
			}
			set
			{
				if (_BackwardBackWheelSpeed != value)
				{
					_BackwardBackWheelSpeed = value;
					GDEDataManager.SetFloat( _key + "_" + BackwardBackWheelSpeedKey, _BackwardBackWheelSpeed );
				}
			}
		}
		public float ForwardFrontWheelTorque
		{
			get
			{
				return _ForwardFrontWheelTorque;
			}
			set
			{
				if (_ForwardFrontWheelTorque != value)
				{
					_ForwardFrontWheelTorque = value;
					GDEDataManager.SetFloat( _key + "_" + ForwardFrontWheelTorqueKey, _ForwardFrontWheelTorque );
				}
			}
		}
		public float ForwardBackWheelTorque
		{
			get
			{
				return _ForwardBackWheelTorque;
			}
			set
			{
				if (_ForwardBackWheelTorque != value)
				{
					_ForwardBackWheelTorque = value;
					GDEDataManager.SetFloat( _key + "_" + ForwardBackWheelTorqueKey, _ForwardBackWheelTorque );
				}
			}
		}
		public float BackwardFrontWheelTorque
		{
			get
			{
				return _BackwardFrontWheelTorque;
			}
			set
			{
				if (_BackwardFrontWheelTorque != value)
				{
					_BackwardFrontWheelTorque = value;
					GDEDataManager.SetFloat( _key + "_" + BackwardFrontWheelTorqueKey, _BackwardFrontWheelTorque );
				}
			}
		}
		public float BackwardBackWheelTorque
		{
			get
			{
				return _BackwardBackWheelTorque;
			}
			set
			{
				if (_BackwardBackWheelTorque != value)
				{
					_BackwardBackWheelTorque = value;
					GDEDataManager.SetFloat( _key + "_" + BackwardBackWheelTorqueKey, _BackwardBackWheelTorque );
				}
			}
		}
		/// <summary>
		/// The name is used as spelled. Its storage suffix is BreakFrontWheelTorqueKey, so the
		/// saved key carries that same spelling.
		/// </summary>
		public float BreakFrontWheelTorque
		{
			get
			{
				return _BreakFrontWheelTorque;
			}
			set
			{
				if (_BreakFrontWheelTorque != value)
				{
					_BreakFrontWheelTorque = value;
					GDEDataManager.SetFloat( _key + "_" + BreakFrontWheelTorqueKey, _BreakFrontWheelTorque );
				}
			}
		}
		public float BreakBackWheelTorque
		{
			get
			{
				return _BreakBackWheelTorque;
			}
			set
			{
				if (_BreakBackWheelTorque != value)
				{
					_BreakBackWheelTorque = value;
					GDEDataManager.SetFloat( _key + "_" + BreakBackWheelTorqueKey, _BreakBackWheelTorque );
				}
			}
		}
		public float FrontWheelBounciness
		{
			get
			{
				return _FrontWheelBounciness;
			}
			set
			{
				if (_FrontWheelBounciness != value)
				{
					_FrontWheelBounciness = value;
					GDEDataManager.SetFloat( _key + "_" + FrontWheelBouncinessKey, _FrontWheelBounciness );
				}
			}
		}
		public float BackWheelBounciness
		{
			get
			{
				return _BackWheelBounciness;
			}
			set
			{
				if (_BackWheelBounciness != value)
				{
					_BackWheelBounciness = value;
					GDEDataManager.SetFloat( _key + "_" + BackWheelBouncinessKey, _BackWheelBounciness );
				}
			}
		}
		public float RotateTorque
		{
			get
			{
				return _RotateTorque;
			}
			set
			{
				if (_RotateTorque != value)
				{
					_RotateTorque = value;
					GDEDataManager.SetFloat( _key + "_" + RotateTorqueKey, _RotateTorque );
				}
			}
		}
		public float LandFriction
		{
			get
			{
				return _LandFriction;
			}
			set
			{
				if (_LandFriction != value)
				{
					_LandFriction = value;
					GDEDataManager.SetFloat( _key + "_" + LandFrictionKey, _LandFriction );
				}
			}
		}
		public float OilTank
		{
			get
			{
				return _OilTank;
			}
			set
			{
				if (_OilTank != value)
				{
					_OilTank = value;
					GDEDataManager.SetFloat( _key + "_" + OilTankKey, _OilTank );
				}
			}
		}
		public float AngularDrag
		{
			get
			{
				return _AngularDrag;
			}
			set
			{
				if (_AngularDrag != value)
				{
					_AngularDrag = value;
					GDEDataManager.SetFloat( _key + "_" + AngularDragKey, _AngularDrag );
				}
			}
		}
		public float DownForce
		{
			get
			{
				return _DownForce;
			}
			set
			{
				if (_DownForce != value)
				{
					_DownForce = value;
					GDEDataManager.SetFloat( _key + "_" + DownForceKey, _DownForce );
				}
			}
		}
		public float ForwardPower
		{
			get
			{
				return _ForwardPower;
			}
			set
			{
				if (_ForwardPower != value)
				{
					_ForwardPower = value;
					GDEDataManager.SetFloat( _key + "_" + ForwardPowerKey, _ForwardPower );
				}
			}
		}
		/// <summary>
		/// Built like the other floats even though the name starts in lower case. The key string
		/// matches the property name exactly, so the stored key keeps the lower-case spelling.
		/// </summary>
		public float backPower
		{
			get
			{
				return _backPower;
			}
			set
			{
				if (_backPower != value)
				{
					_backPower = value;
					GDEDataManager.SetFloat( _key + "_" + backPowerKey, _backPower );
				}
			}
		}
		/// <summary>
		/// Used as it stands. Like every float here, it persists under the record key plus an
		/// underscore plus the key string widdershins.
		/// </summary>
		public float widdershins
		{
			get
			{
				return _widdershins;
			}
			set
			{
				if (_widdershins != value)
				{
					_widdershins = value;
					GDEDataManager.SetFloat( _key + "_" + widdershinsKey, _widdershins );
				}
			}
		}
		/// <summary>
		/// String != compares contents, so assigning an equal string held in a different instance
		/// does not write. A change to or from null does write.
		/// </summary>
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				if (_Name != value)
				{
					_Name = value;
					// Persists through SetString under the composite key ending in Name, which
					// GetString in LoadFromSavedData reads back.
					GDEDataManager.SetString( _key + "_" + NameKey, _Name );
				}
			}
		}
		/// <summary>
		/// Unity's Vector2 inequality operator treats approximately equal vectors as equal. A
		/// change smaller than that tolerance therefore updates neither the cached field nor the
		/// stored value.
		/// </summary>
		public Vector2 CenterOfMasOffset
		{
			get
			{
				return _CenterOfMasOffset;
			}
			set
			{
				if (_CenterOfMasOffset != value)
				{
					_CenterOfMasOffset = value;
					// Persisted as one Vector2 entry under the composite key ending in
					// CenterOfMasOffset.
					GDEDataManager.SetVector2( _key + "_" + CenterOfMasOffsetKey, _CenterOfMasOffset );
				}
			}
		}
		#endregion //Public Properties
		#region Keys
		/// <summary>
		/// Each of these field names serves two lookups. LoadFromDict and the Reset methods use it
		/// as a bare dictionary key, while the setters and LoadFromSavedData use it as the suffix
		/// of the composite storage key. Editing one of these strings moves both lookups, so values
		/// saved under the old name are no longer read.
		/// </summary>
		private static string BodyMassKey = "BodyMass";
		private static string ForwardFrontWheelSpeedKey = "ForwardFrontWheelSpeed";
		private static string FrontWheelMassKey = "FrontWheelMass";
		private static string FrontWheelSuspensionKey = "FrontWheelSuspension";
		private static string ForwardBackWheelSpeedKey = "ForwardBackWheelSpeed";
		private static string BackWheelMassKey = "BackWheelMass";
		private static string BackWheelSuspensionKey = "BackWheelSuspension";
		private static string FrontWheelFrictionKey = "FrontWheelFriction";
		private static string BackWheelFrictionKey = "BackWheelFriction";
		private static string FrontDampingRatioKey = "FrontDampingRatio";
		private static string BackDampingRatioKey = "BackDampingRatio";
		private static string BackwardFrontWheelSpeedKey = "BackwardFrontWheelSpeed";
		private static string BackwardBackWheelSpeedKey = "BackwardBackWheelSpeed";
		private static string ForwardFrontWheelTorqueKey = "ForwardFrontWheelTorque";
		private static string ForwardBackWheelTorqueKey = "ForwardBackWheelTorque";
		private static string BackwardFrontWheelTorqueKey = "BackwardFrontWheelTorque";
		private static string BackwardBackWheelTorqueKey = "BackwardBackWheelTorque";
		private static string BreakFrontWheelTorqueKey = "BreakFrontWheelTorque";
		private static string BreakBackWheelTorqueKey = "BreakBackWheelTorque";
		private static string FrontWheelBouncinessKey = "FrontWheelBounciness";
		private static string BackWheelBouncinessKey = "BackWheelBounciness";
		private static string RotateTorqueKey = "RotateTorque";
		private static string LandFrictionKey = "LandFriction";
		private static string OilTankKey = "OilTank";
		private static string AngularDragKey = "AngularDrag";
		private static string DownForceKey = "DownForce";
		private static string ForwardPowerKey = "ForwardPower";
		private static string backPowerKey = "backPower";
		private static string widdershinsKey = "widdershins";
		private static string NameKey = "Name";
		private static string CenterOfMasOffsetKey = "CenterOfMasOffset";
		#endregion //Keys
		#region Load
		/// <summary>
		/// Rebinds the instance to dataKey before anything else, so the reads below and any later
		/// setter or Reset call use the new record. A null dict means no in-memory values were
		/// supplied.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key 						= dataKey;
			if (dict == null)
			{
				// Falls back to the saved data for every field. Because LoadFromSavedData passes
				// the fields' current values as fallbacks, what this instance already held is what
				// it falls back to for entries that have nothing saved.
				LoadFromSavedData( dataKey );
			}
			else
			{
				// Reads use bare field names, not composite keys, because the dictionary holds a
				// single record's values. Each field is passed as an out argument, and C# requires
				// the helper to assign it on every normal return, even when the key is missing.
				// The field therefore takes whatever the helper writes then, not its previous
				// value.
				dict.TryGetFloat(BodyMassKey, out _BodyMass);
				dict.TryGetFloat(ForwardFrontWheelSpeedKey, out _ForwardFrontWheelSpeed);
				dict.TryGetFloat(FrontWheelMassKey, out _FrontWheelMass);
				dict.TryGetFloat(FrontWheelSuspensionKey, out _FrontWheelSuspension);
				dict.TryGetFloat(ForwardBackWheelSpeedKey, out _ForwardBackWheelSpeed);
				dict.TryGetFloat(BackWheelMassKey, out _BackWheelMass);
				dict.TryGetFloat(BackWheelSuspensionKey, out _BackWheelSuspension);
				dict.TryGetFloat(FrontWheelFrictionKey, out _FrontWheelFriction);
				dict.TryGetFloat(BackWheelFrictionKey, out _BackWheelFriction);
				dict.TryGetFloat(FrontDampingRatioKey, out _FrontDampingRatio);
				dict.TryGetFloat(BackDampingRatioKey, out _BackDampingRatio);
				dict.TryGetFloat(BackwardFrontWheelSpeedKey, out _BackwardFrontWheelSpeed);
				dict.TryGetFloat(BackwardBackWheelSpeedKey, out _BackwardBackWheelSpeed);
				dict.TryGetFloat(ForwardFrontWheelTorqueKey, out _ForwardFrontWheelTorque);
				dict.TryGetFloat(ForwardBackWheelTorqueKey, out _ForwardBackWheelTorque);
				dict.TryGetFloat(BackwardFrontWheelTorqueKey, out _BackwardFrontWheelTorque);
				dict.TryGetFloat(BackwardBackWheelTorqueKey, out _BackwardBackWheelTorque);
				dict.TryGetFloat(BreakFrontWheelTorqueKey, out _BreakFrontWheelTorque);
				dict.TryGetFloat(BreakBackWheelTorqueKey, out _BreakBackWheelTorque);
				dict.TryGetFloat(FrontWheelBouncinessKey, out _FrontWheelBounciness);
				dict.TryGetFloat(BackWheelBouncinessKey, out _BackWheelBounciness);
				dict.TryGetFloat(RotateTorqueKey, out _RotateTorque);
				dict.TryGetFloat(LandFrictionKey, out _LandFriction);
				dict.TryGetFloat(OilTankKey, out _OilTank);
				dict.TryGetFloat(AngularDragKey, out _AngularDrag);
				dict.TryGetFloat(DownForceKey, out _DownForce);
				dict.TryGetFloat(ForwardPowerKey, out _ForwardPower);
				dict.TryGetFloat(backPowerKey, out _backPower);
				dict.TryGetFloat(widdershinsKey, out _widdershins);
				// Name and CenterOfMasOffset use the string and Vector2 helpers that match their
				// field types. Each of the 31 fields is read exactly once in this branch.
				dict.TryGetString(NameKey, out _Name);
				dict.TryGetVector2(CenterOfMasOffsetKey, out _CenterOfMasOffset);
			}
		}
		
		/// <summary>
		/// Overlays every field with the value stored under its composite key. Each getter receives
		/// the field's current value as its second argument. So calling LoadFromDict with a
		/// dictionary first and this method second gives dictionary values as the fallback wherever
		/// nothing has been saved.
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			// Set before the reads because every composite key below is built from it.
			_key 						= dataKey;			
			// Example: with _key set to vehicle1, this reads vehicle1_BodyMass, the same key the
			// BodyMass setter writes.
			_BodyMass = GDEDataManager.GetFloat(_key + "_" + BodyMassKey, _BodyMass);
			_ForwardFrontWheelSpeed = GDEDataManager.GetFloat(_key + "_" + ForwardFrontWheelSpeedKey, _ForwardFrontWheelSpeed);
			_FrontWheelMass = GDEDataManager.GetFloat(_key + "_" + FrontWheelMassKey, _FrontWheelMass);
			_FrontWheelSuspension = GDEDataManager.GetFloat(_key + "_" + FrontWheelSuspensionKey, _FrontWheelSuspension);
			_ForwardBackWheelSpeed = GDEDataManager.GetFloat(_key + "_" + ForwardBackWheelSpeedKey, _ForwardBackWheelSpeed);
			_BackWheelMass = GDEDataManager.GetFloat(_key + "_" + BackWheelMassKey, _BackWheelMass);
			_BackWheelSuspension = GDEDataManager.GetFloat(_key + "_" + BackWheelSuspensionKey, _BackWheelSuspension);
			_FrontWheelFriction = GDEDataManager.GetFloat(_key + "_" + FrontWheelFrictionKey, _FrontWheelFriction);
			_BackWheelFriction = GDEDataManager.GetFloat(_key + "_" + BackWheelFrictionKey, _BackWheelFriction);
			_FrontDampingRatio = GDEDataManager.GetFloat(_key + "_" + FrontDampingRatioKey, _FrontDampingRatio);
			_BackDampingRatio = GDEDataManager.GetFloat(_key + "_" + BackDampingRatioKey, _BackDampingRatio);
			_BackwardFrontWheelSpeed = GDEDataManager.GetFloat(_key + "_" + BackwardFrontWheelSpeedKey, _BackwardFrontWheelSpeed);
			_BackwardBackWheelSpeed = GDEDataManager.GetFloat(_key + "_" + BackwardBackWheelSpeedKey, _BackwardBackWheelSpeed);
			_ForwardFrontWheelTorque = GDEDataManager.GetFloat(_key + "_" + ForwardFrontWheelTorqueKey, _ForwardFrontWheelTorque);
			_ForwardBackWheelTorque = GDEDataManager.GetFloat(_key + "_" + ForwardBackWheelTorqueKey, _ForwardBackWheelTorque);
			_BackwardFrontWheelTorque = GDEDataManager.GetFloat(_key + "_" + BackwardFrontWheelTorqueKey, _BackwardFrontWheelTorque);
			_BackwardBackWheelTorque = GDEDataManager.GetFloat(_key + "_" + BackwardBackWheelTorqueKey, _BackwardBackWheelTorque);
			_BreakFrontWheelTorque = GDEDataManager.GetFloat(_key + "_" + BreakFrontWheelTorqueKey, _BreakFrontWheelTorque);
			_BreakBackWheelTorque = GDEDataManager.GetFloat(_key + "_" + BreakBackWheelTorqueKey, _BreakBackWheelTorque);
			_FrontWheelBounciness = GDEDataManager.GetFloat(_key + "_" + FrontWheelBouncinessKey, _FrontWheelBounciness);
			_BackWheelBounciness = GDEDataManager.GetFloat(_key + "_" + BackWheelBouncinessKey, _BackWheelBounciness);
			_RotateTorque = GDEDataManager.GetFloat(_key + "_" + RotateTorqueKey, _RotateTorque);
			_LandFriction = GDEDataManager.GetFloat(_key + "_" + LandFrictionKey, _LandFriction);
			_OilTank = GDEDataManager.GetFloat(_key + "_" + OilTankKey, _OilTank);
			_AngularDrag = GDEDataManager.GetFloat(_key + "_" + AngularDragKey, _AngularDrag);
			_DownForce = GDEDataManager.GetFloat(_key + "_" + DownForceKey, _DownForce);
			_ForwardPower = GDEDataManager.GetFloat(_key + "_" + ForwardPowerKey, _ForwardPower);
			_backPower = GDEDataManager.GetFloat(_key + "_" + backPowerKey, _backPower);
			_widdershins = GDEDataManager.GetFloat(_key + "_" + widdershinsKey, _widdershins);
			// String and Vector2 values go through their own typed getters. Each line touches only
			// its own field and key, so the order of these reads does not change the result.
			_Name = GDEDataManager.GetString(_key + "_" + NameKey, _Name);
			_CenterOfMasOffset = GDEDataManager.GetVector2(_key + "_" + CenterOfMasOffsetKey, _CenterOfMasOffset);
		}
		#endregion //Load
		#region Reset
		/// <summary>
		/// Resets one stored value and then refreshes only this field in memory. ResetToDefault is
		/// called before Get so that the dictionary is fetched after the reset has been applied.
		/// The field is assigned directly, so no SetFloat write follows and the other fields keep
		/// their cached values.
		/// </summary>
		public void Reset_BodyMass()
		{
			GDEDataManager.ResetToDefault( _key, BodyMassKey );
			Dictionary<string,object> dict;
			// Fetches the whole record's dictionary by the record key, then reads the one field by
			// its bare name, the same way LoadFromDict does.
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BodyMassKey, out _BodyMass);
		}
		/// <summary>
		/// Follows the same reset-then-refresh order as Reset_BodyMass. Each Reset_ method below
		/// differs only in the key string and the field it names.
		/// </summary>
		public void Reset_ForwardFrontWheelSpeed()
		{
			GDEDataManager.ResetToDefault( _key, ForwardFrontWheelSpeedKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( ForwardFrontWheelSpeedKey, out _ForwardFrontWheelSpeed);
		}
		public void Reset_FrontWheelMass()
		{
			GDEDataManager.ResetToDefault( _key, FrontWheelMassKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( FrontWheelMassKey, out _FrontWheelMass);
		}
		public void Reset_FrontWheelSuspension()
		{
			GDEDataManager.ResetToDefault( _key, FrontWheelSuspensionKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( FrontWheelSuspensionKey, out _FrontWheelSuspension);
		}
		public void Reset_ForwardBackWheelSpeed()
		{
			GDEDataManager.ResetToDefault( _key, ForwardBackWheelSpeedKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( ForwardBackWheelSpeedKey, out _ForwardBackWheelSpeed);
		}
		public void Reset_BackWheelMass()
		{
			GDEDataManager.ResetToDefault( _key, BackWheelMassKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BackWheelMassKey, out _BackWheelMass);
		}
		public void Reset_BackWheelSuspension()
		{
			GDEDataManager.ResetToDefault( _key, BackWheelSuspensionKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BackWheelSuspensionKey, out _BackWheelSuspension);
		}
		public void Reset_FrontWheelFriction()
		{
			GDEDataManager.ResetToDefault( _key, FrontWheelFrictionKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( FrontWheelFrictionKey, out _FrontWheelFriction);
		}
		public void Reset_BackWheelFriction()
		{
			GDEDataManager.ResetToDefault( _key, BackWheelFrictionKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BackWheelFrictionKey, out _BackWheelFriction);
		}
		public void Reset_FrontDampingRatio()
		{
			GDEDataManager.ResetToDefault( _key, FrontDampingRatioKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( FrontDampingRatioKey, out _FrontDampingRatio);
		}
		public void Reset_BackDampingRatio()
		{
			GDEDataManager.ResetToDefault( _key, BackDampingRatioKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BackDampingRatioKey, out _BackDampingRatio);
		}
		public void Reset_BackwardFrontWheelSpeed()
		{
			GDEDataManager.ResetToDefault( _key, BackwardFrontWheelSpeedKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BackwardFrontWheelSpeedKey, out _BackwardFrontWheelSpeed);
		}
		public void Reset_BackwardBackWheelSpeed()
		{
			GDEDataManager.ResetToDefault( _key, BackwardBackWheelSpeedKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BackwardBackWheelSpeedKey, out _BackwardBackWheelSpeed);
		}
		public void Reset_ForwardFrontWheelTorque()
		{
			GDEDataManager.ResetToDefault( _key, ForwardFrontWheelTorqueKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( ForwardFrontWheelTorqueKey, out _ForwardFrontWheelTorque);
		}
		public void Reset_ForwardBackWheelTorque()
		{
			GDEDataManager.ResetToDefault( _key, ForwardBackWheelTorqueKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( ForwardBackWheelTorqueKey, out _ForwardBackWheelTorque);
		}
		public void Reset_BackwardFrontWheelTorque()
		{
			GDEDataManager.ResetToDefault( _key, BackwardFrontWheelTorqueKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BackwardFrontWheelTorqueKey, out _BackwardFrontWheelTorque);
		}
		public void Reset_BackwardBackWheelTorque()
		{
			GDEDataManager.ResetToDefault( _key, BackwardBackWheelTorqueKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BackwardBackWheelTorqueKey, out _BackwardBackWheelTorque);
		}
		public void Reset_BreakFrontWheelTorque()
		{
			GDEDataManager.ResetToDefault( _key, BreakFrontWheelTorqueKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BreakFrontWheelTorqueKey, out _BreakFrontWheelTorque);
		}
		public void Reset_BreakBackWheelTorque()
		{
			GDEDataManager.ResetToDefault( _key, BreakBackWheelTorqueKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BreakBackWheelTorqueKey, out _BreakBackWheelTorque);
		}
		public void Reset_FrontWheelBounciness()
		{
			GDEDataManager.ResetToDefault( _key, FrontWheelBouncinessKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( FrontWheelBouncinessKey, out _FrontWheelBounciness);
		}
		public void Reset_BackWheelBounciness()
		{
			GDEDataManager.ResetToDefault( _key, BackWheelBouncinessKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( BackWheelBouncinessKey, out _BackWheelBounciness);
		}
		public void Reset_RotateTorque()
		{
			GDEDataManager.ResetToDefault( _key, RotateTorqueKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( RotateTorqueKey, out _RotateTorque);
		}
		public void Reset_LandFriction()
		{
			GDEDataManager.ResetToDefault( _key, LandFrictionKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( LandFrictionKey, out _LandFriction);
		}
		public void Reset_OilTank()
		{
			GDEDataManager.ResetToDefault( _key, OilTankKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( OilTankKey, out _OilTank);
		}
		public void Reset_AngularDrag()
		{
			GDEDataManager.ResetToDefault( _key, AngularDragKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( AngularDragKey, out _AngularDrag);
		}
		public void Reset_DownForce()
		{
			GDEDataManager.ResetToDefault( _key, DownForceKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( DownForceKey, out _DownForce);
		}
		public void Reset_ForwardPower()
		{
			GDEDataManager.ResetToDefault( _key, ForwardPowerKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( ForwardPowerKey, out _ForwardPower);
		}
		public void Reset_backPower()
		{
			GDEDataManager.ResetToDefault( _key, backPowerKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( backPowerKey, out _backPower);
		}
		public void Reset_widdershins()
		{
			GDEDataManager.ResetToDefault( _key, widdershinsKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat( widdershinsKey, out _widdershins);
		}
		/// <summary>
		/// Uses TryGetString because Name is the only string field. It refreshes only _Name, and
		/// the setter is not involved.
		/// </summary>
		public void Reset_Name()
		{
			GDEDataManager.ResetToDefault( _key, NameKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString( NameKey, out _Name);
		}
		/// <summary>
		/// Refreshes through the Vector2 helper. As with every other single-field reset, only this
		/// one cached value changes in memory.
		/// </summary>
		public void Reset_CenterOfMasOffset()
		{
			GDEDataManager.ResetToDefault( _key, CenterOfMasOffsetKey );
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			// Assigned through an out argument, so the field takes whatever the helper writes,
			// even when the key is absent from the fetched dictionary.
			dict.TryGetVector2( CenterOfMasOffsetKey, out _CenterOfMasOffset);
		}
		/// <summary>
		/// Resets all 31 stored values, then reloads every field in one pass through LoadFromDict
		/// rather than field by field. The calls run in a different order from the declarations,
		/// but each key appears exactly once, so no field is skipped or reset twice.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, BodyMassKey );
			GDEDataManager.ResetToDefault( _key, ForwardBackWheelSpeedKey );
			GDEDataManager.ResetToDefault( _key, FrontWheelMassKey );
			GDEDataManager.ResetToDefault( _key, FrontWheelSuspensionKey );
			GDEDataManager.ResetToDefault( _key, BackwardFrontWheelSpeedKey );
			GDEDataManager.ResetToDefault( _key, BackWheelMassKey );
			GDEDataManager.ResetToDefault( _key, BackWheelSuspensionKey );
			GDEDataManager.ResetToDefault( _key, FrontWheelFrictionKey );
			GDEDataManager.ResetToDefault( _key, BackWheelFrictionKey );
			GDEDataManager.ResetToDefault( _key, NameKey );
			GDEDataManager.ResetToDefault( _key, FrontDampingRatioKey );
			GDEDataManager.ResetToDefault( _key, BackDampingRatioKey );
			GDEDataManager.ResetToDefault( _key, ForwardFrontWheelSpeedKey );
			GDEDataManager.ResetToDefault( _key, BackwardBackWheelSpeedKey );
			GDEDataManager.ResetToDefault( _key, ForwardFrontWheelTorqueKey );
			GDEDataManager.ResetToDefault( _key, ForwardBackWheelTorqueKey );
			GDEDataManager.ResetToDefault( _key, BackwardFrontWheelTorqueKey );
			GDEDataManager.ResetToDefault( _key, BackwardBackWheelTorqueKey );
			GDEDataManager.ResetToDefault( _key, BreakFrontWheelTorqueKey );
			GDEDataManager.ResetToDefault( _key, BreakBackWheelTorqueKey );
			GDEDataManager.ResetToDefault( _key, FrontWheelBouncinessKey );
			GDEDataManager.ResetToDefault( _key, BackWheelBouncinessKey );
			GDEDataManager.ResetToDefault( _key, CenterOfMasOffsetKey );
			GDEDataManager.ResetToDefault( _key, RotateTorqueKey );
			GDEDataManager.ResetToDefault( _key, LandFrictionKey );
			GDEDataManager.ResetToDefault( _key, OilTankKey );
			GDEDataManager.ResetToDefault( _key, AngularDragKey );
			GDEDataManager.ResetToDefault( _key, DownForceKey );
			GDEDataManager.ResetToDefault( _key, ForwardPowerKey );
			GDEDataManager.ResetToDefault( _key, backPowerKey );
			GDEDataManager.ResetToDefault( _key, widdershinsKey );
			// The fetch comes after all the resets, so the dictionary is read only once the last
			// reset has been applied. LoadFromDict rebinds _key to the same value it already
			// holds. If the manager returns a null dictionary, LoadFromDict switches to
			// LoadFromSavedData, and the fields are filled from saved values instead.
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict( _key, dict );
		}
		#endregion //Reset
	}
}
