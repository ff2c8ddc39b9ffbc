/*
 * Shows a card device's state as three images (card position, stacker level and bin level) under a
 * caption, using the layout built by the designer part. Setting Status chooses each image from
 * project resources. When the device is not connected, all three show a not-connected image
 * whatever the other fields hold.
 */
using System.Drawing;
using System.Windows.Forms;

using SelriVex.DeviceStatus;

namespace SelriVex.Controls
{
	public partial class CRT571VisualizationControl : UserControl
	{
		public CRT571VisualizationControl()
		{
			InitializeComponent();
		}

		private string _caption;
		public string Caption
		{
			get { return _caption; }
			set
			{
				// The getter returns this field, not the label text, so it reads back exactly what
				// was assigned.
				_caption = value;
				labelCaption.Text = value;
			}
		}

		private DeviceCRT571Status _status;
		public DeviceCRT571Status Status
		{
			get { return _status; }
			set
			{
				_status = value;

				// Only a Connected status reads the card, stacker and bin fields; any other
				// communication status goes to the else branch.
				if (value.CommunicationStatus == DeviceStatus.DeviceStatus.CommunicationStatuses.Connected)
				{
					switch (value.CardPosition)
					{
						// Any card position other than Gate, Reader or Empty falls to the default
						// and shows the unknown-card image.
						case DeviceCRT571Status.CardPositions.Gate: pictureBoxCard.Image = Properties.Resources.CRT_571_CardGate; break;
						case DeviceCRT571Status.CardPositions.Reader: pictureBoxCard.Image = Properties.Resources.CRT_571_CardReader; break;
						case DeviceCRT571Status.CardPositions.Empty:
							pictureBoxCard.Image = Properties.Resources.CRT_571_NoCard;
							break;
						default: pictureBoxCard.Image = Properties.Resources.CRT_571_CardUnknown; break;
					}


					// In WriteOnly direction the stacker switch is skipped and a fixed
					// not-important image is shown instead of a level.
					if (value.Direction==DeviceStatus.DeviceStatus.Directions.WriteOnly)
					{ pictureBoxStacker.Image = Properties.Resources.CRT_571_StackerNotImportant; }
					else
					{
						switch (value.StackerStatus)
						{
							case DeviceCRT571Status.StackerStatuses.Empty: pictureBoxStacker.Image = Properties.Resources.CRT_571_StackerEmpty; break;
							case DeviceCRT571Status.StackerStatuses.EnoughCards: pictureBoxStacker.Image = Properties.Resources.CRT_571_StackerOk; break;
							case DeviceCRT571Status.StackerStatuses.FewCards: pictureBoxStacker.Image = Properties.Resources.CRT_571_StackerLow; break;
							default: pictureBoxStacker.Image = Properties.Resources.CRT_571_StackerUnknown; break;
						}
					}

					// The bin image ignores Direction; values other than NotFull and Full show the
					// unknown-bin image.
					switch (value.BinStatus)
					{
						case DeviceCRT571Status.BinStatuses.NotFull: pictureBoxBin.Image = Properties.Resources.CRT_571_BinOK; break;
						case DeviceCRT571Status.BinStatuses.Full: pictureBoxBin.Image = Properties.Resources.CRT_571_BinFull; break;
						default: pictureBoxBin.Image = Properties.Resources.CRT_571_BinUnknown; break;
					}
				}
				else
				{
					pictureBoxCard.Image = Properties.Resources.CRT_571_CardNotConnected;
					pictureBoxStacker.Image = Properties.Resources.CRT_571_StackerNotConnected;
					pictureBoxBin.Image = Properties.Resources.CRT_571_BinNotConnected;
				}
			}
		}
	}
}
