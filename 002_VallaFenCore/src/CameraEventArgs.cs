/*
 * Carries one camera event: its ids, a timestamp, the camera name and the captured image in two
 * synchronised forms. Setting Bitmap encodes it as JPEG into BitmapData, and setting BitmapData
 * decodes it into Bitmap, so either side can be filled from the other.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace VallaFen.Core
{
	public class CameraEventArgs
	{
		private long _eventId;
		public long EventId
		{
			get { return _eventId; }
			set { _eventId = value; }
		}
		
		private long _imageId;
		public long ImageId
		{
			get { return _imageId; }
			set { _imageId = value; }
		}

		private int _ruleId;
		public int RuleId
		{
			get { return _ruleId; }
			set { _ruleId = value; }
		}

		/// <summary>
		/// Stamped with the construction time unless a caller overwrites it.
		/// </summary>
		private DateTime _dateTime = DateTime.Now;
		public DateTime DateTime
		{
			get { return _dateTime; }
			set { _dateTime = value; }
		}

		private Bitmap _bitmap;
		public Bitmap Bitmap
		{
			get { return _bitmap; }
			set 
			{ 
				// A Bitmap assigned here is re-encoded as JPEG, so BitmapData holds a compressed
				// copy, not the original pixel format.
				_bitmap = value;
				MemoryStream ms = new MemoryStream();
				_bitmap.Save(ms, ImageFormat.Jpeg);
				_bitmapData = new byte[ms.Length];
				ms.Position = 0;
				ms.Read(_bitmapData, 0, _bitmapData.Length);
				ms.Close();
			}
		}

		private string _cameraName = String.Empty;
		public string CameraName
		{
			get { return _cameraName; }
			set { _cameraName = value; }
		}

		private byte[] _bitmapData = new byte[0];
		public byte[] BitmapData
		{
			get { return _bitmapData; }
			set
			{
				// The incoming array is copied, so later changes by the caller do not alter the
				// stored bytes.
				_bitmapData = new byte[value.Length];
				value.CopyTo(_bitmapData, 0);
				MemoryStream ms = new MemoryStream(_bitmapData.Length);
				ms.Write(_bitmapData, 0, _bitmapData.Length);
				ms.Position = 0;
				// The MemoryStream is left open because the new Bitmap keeps reading from it.
				_bitmap = new Bitmap(ms);
			}

		}

		public CameraEventArgs() { }
	}
}
