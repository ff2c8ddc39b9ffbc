/*
 * Shows one group of a parking as a row: a status image, the group name, a "free/capacity" label
 * and Entry and Exit buttons. The buttons open UserManuallyDlg for this group. The status image is
 * index 1 of imageList1 when occupancy is at or above capacity, and index 0 otherwise.
 */
using VallaFen.Core;
using SelriVex.PM.Database;
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.PM.Controls
{
  public partial class ParkingGroupControl : UserControl, ITranslatable
  {
    public NameValueCollection GetNames ()
    {
      NameValueCollection names = new NameValueCollection();

      names.Remove( labelGroupName.Name );
      names.Remove( labelOccupancy.Name );

      return names;
    }

    public void LoadStrings ()
    {
      TranslationManager.LoadStrings( this );
    }

    public GTGuard Operator
    {
      get { return _guard; }
      set
      {
        _guard  = value;
        // A null guard disables both buttons. Enabled returns early when the state is already the
        // same.
        Enabled = _guard != null;
      }
    }

    public PMGroup Group
    {
      get { return _group; }
    }

    public int IdGroup
    {
      get { return _group.Id; }
    }

    public int Capacity
    {
      get { return _capacity; }
      set
      {
        // The text is built from the new capacity and the stored occupancy. Capacity 20 with
        // occupancy 5 gives "15/20". The text is refreshed on every set, but the image changes
        // only when the value differs.
        string newText = String.Format( "{0}/{1}", ( value - _occupancy ).ToString(), value.ToString() );

        if ( labelOccupancy.Text != newText )
        {
          labelOccupancy.Text = newText;
        }

        if ( _capacity != value )
        {
          _capacity = value;

          if ( _occupancy >= _capacity )
          {
            panelParkingGroupControlStatusImage.BackgroundImage = imageList1.Images[ 1 ];
          }
          else
          {
            panelParkingGroupControlStatusImage.BackgroundImage = imageList1.Images[ 0 ];
          }
        }
      }
    }
    public int Occupancy
    {
      get { return _occupancy; }
      set
      {
        // Occupancy 5 with stored capacity 20 gives "15/20". A value above capacity gives a
        // negative free count.
        string newText = String.Format( "{0}/{1}", ( _capacity - value ).ToString(), _capacity.ToString() );

        if ( labelOccupancy.Text != newText )
        {
          labelOccupancy.Text = newText;
        }

        // The image switches at equality. Occupancy 20 with capacity 20 already shows image index
        // 1.
        if ( _occupancy != value )
        {
          // Если значение изменилось
          _occupancy = value;

          // Устанавливаем картинку
          if ( _occupancy >= _capacity )
          {
            panelParkingGroupControlStatusImage.BackgroundImage = imageList1.Images[ 1 ];
          }
          else
          {
            panelParkingGroupControlStatusImage.BackgroundImage = imageList1.Images[ 0 ];
          }
        }
      }
    }

    private bool _enabled = true;
    public bool Enabled
    {
      get { return _enabled; }
      set
      {
        if ( _enabled != value )
        {
          _enabled            = value;
          // Only the two buttons follow this flag; the labels and the image stay as they are.
          buttonEntry.Enabled = value;
          buttonExit.Enabled  = value;
        }
      }
    }

    private PMDatabase _database;
    private PMParking _parking;
    private GTGuard _guard;
    private PMGroup _group;
    private int _capacity;
    private int _occupancy;

    public ParkingGroupControl ( PMParking parking, PMGroup group, PMDatabase database )
    {
      InitializeComponent();
      _database = database;
      _group    = group;
      _parking  = parking;

      ForeColor                  = group.TextColor;
      BackColor                  = group.BackgroundColor;
      labelGroupName.Text        = group.Name;

      // Both counts are still zero here, so 0 >= 0 picks image index 1 until Capacity is set.
      if ( _occupancy >= _capacity )
      {
        panelParkingGroupControlStatusImage.BackgroundImage = imageList1.Images[ 1 ];
      }
      else
      {
        panelParkingGroupControlStatusImage.BackgroundImage = imageList1.Images[ 0 ];
      }
    }

    private void buttonEntry_Click ( object sender, EventArgs e )
    {
      // Passes this row's group together with the parking, guard and database, so the dialog works
      // on this group alone.
      UserManuallyDlg.Execute( _parking, _guard, _group, _database, PMCheckpoint.CheckpointTypes.Entry );
    }

    private void buttonExit_Click ( object sender, EventArgs e )
    {
      UserManuallyDlg.Execute( _parking, _guard, _group, _database, PMCheckpoint.CheckpointTypes.Exit );
    }
  }
}
