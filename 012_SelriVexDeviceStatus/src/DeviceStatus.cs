/*
 * Base class for every device status. It carries the communication state and the Changed flag that
 * subclasses raise when any tracked value moves. ToByteArray turns the whole object, subclass
 * fields included, into BinaryFormatter bytes. FromByteArray rebuilds the object through
 * StatusTypeBinder, which accepts only primitives, enums, DeviceStatus-derived types and arrays of
 * these.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SelriVex.DeviceStatus
{
	/// <summary>
	/// Summary description for DeviceStatus.
	/// </summary>
	[Serializable()]
	public class DeviceStatus
	{
		bool _changed = false;
		/// <summary>
		/// The derived setters shown only ever assign true. This setter adds no rule beyond
		/// skipping writes of an equal value.
		/// </summary>
		public bool Changed
		{
			get{return _changed;}
			set
			{
				if( _changed != value )
				{
					_changed = value;
				}
			}
		}

		public enum CommunicationStatuses
		{
			Disconnected = 0,
			Connected = 1,
			TimedOut = 2,
			NotPresent = 254,
			Unknown = 0xFF,
		}
		CommunicationStatuses _communicationStatus = CommunicationStatuses.Unknown;
		public CommunicationStatuses CommunicationStatus
		{
			get{return _communicationStatus;}
			set
			{
				if( _communicationStatus != value )
				{
					_communicationStatus = value;
					Changed = true;
				}
			}
		}

		public DeviceStatus()
		{
		}

		public byte[] ToByteArray()
		{
		
			MemoryStream ms = new MemoryStream();
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(ms, this);
			return ms.ToArray();
		}
		/// <summary>
		/// Returns object, so callers cast the result to the expected status type. A stream that
		/// names any type the binder refuses throws SerializationException.
		/// </summary>
		public static object FromByteArray(byte[] data)
		{
			MemoryStream ms = new MemoryStream(data);
			BinaryFormatter bf=new BinaryFormatter();
			bf.Binder = new StatusTypeBinder();
			object retval = bf.Deserialize(ms);
			ms.Close();
			return retval;
		}

		public override string ToString()
		{
			// device type, status
			return string.Format("{0}, {1}", this.GetType().ToString(), CommunicationStatus.ToString());
		}

		sealed class StatusTypeBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName);
				if( type == null || !IsAllowed(type) )
					throw new SerializationException("Type not allowed: " + typeName);
				return type;
			}

			/// <summary>
			/// Arrays are unwrapped down to their element type. LogicalIOStatuses[] and
			/// DeviceNetworkReaderStatus[] therefore pass, while a string or a generic collection
			/// is refused.
			/// </summary>
			static bool IsAllowed(Type type)
			{
				while( type.IsArray )
					type = type.GetElementType();
				return type.IsPrimitive || type.IsEnum || typeof(DeviceStatus).IsAssignableFrom(type);
			}
		}

		[Flags()]
		public enum LogicalIOStatuses
		{
			Off,
			On,
			Unknown = 0xFF
		}

		[Flags()]
		public enum FeatureStatuses
		{
			Enabled,
			Disabled,
			Unknown
		}

		public enum Directions
		{
			Entry,
			Exit,
			WriteOnly,
			Unknown = 0xFF
		}
	}
}
