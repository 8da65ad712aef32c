using System;
using System.Windows.Forms;
using Omron.Common.DataModel;

namespace Omron.Drives.Dialogs
{
  public partial class DriveSelectionView : UserControl
  {
    /// <summary>
    /// This counter is shared by every instance, so each view that loads takes the next number: the
    /// third one shows "Drive3".
    /// </summary>
    private static int driveCount;
    private ICACatalogManager catalog;
    private ICADeviceConnection connection;
    private ICADeviceModel deviceModel;
    private ICADeviceFirmware deviceFirmware;
    public DriveSelectionView()
    {
            InitializeComponent();
    }

    public ICACatalogManager CatalogManager
    {
      set
      {
        catalog = value;
      }
      get
      {
        return catalog;
      }
    }

    public string DeviceName
    {
      get
      {
        return m_driveNameTextBox.Text;
      }
    }

    public string DeviceComment
    {
      get
      {
        return m_commentsTextBox.Text;
      }
    }

    /// <summary>
    /// Gets the ICADeviceConnection object selected.
    /// </summary>
    public ICADeviceConnection DeviceConnection
    {
      get
      {
        return connection;
      }
    }

    /// <summary>
    /// Gets the ICADeviceModel object selected.
    /// </summary>
    public ICADeviceModel DeviceModel
    {
      get
      {
        return deviceModel;
      }
    }

    /// <summary>
    /// Gets the ICADeviceFirmware object selected.
    /// </summary>
    public ICADeviceFirmware DeviceFirmware
    {
      get
      {
        return deviceFirmware;
      }
    }

    private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // LoadFamilies must run first, because LoadConnections reads the family it selects.
      LoadFamilies();
      LoadConnections(); //do not delete this line, need to refresh device connection after selecting device type
    }

    private void FamilyComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      LoadConnections();  //do not delete this line, need to refresh device connection after selecting device family
    }

    private void ConnectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      connection = m_connectionComboBox.SelectedItem as ICADeviceConnection;
    }

    private void DriveSypeSettingsButton_Click(object sender, EventArgs e)
    {
        
    }

    private void ConnectionSettingButton_Click(object sender, EventArgs e)
    {
      
    }

    private void DriveSelectionView_Load(object sender, EventArgs e)
    {
      // The counter names the new drive; DeviceName reads it back from the name box.
      driveCount++;
      m_driveNameTextBox.Text = "Drive" + driveCount;
      // CatalogManager must be set before the control first loads. Without it the lists stay empty
      // and DeviceModel and DeviceFirmware stay null.
      if (CatalogManager != null)
      {
        // Selecting index 0 in LoadTypes already raises the type handler. The next two calls
        // reload lists that each clear first, so entries are not duplicated.
        LoadTypes();
        LoadFamilies();
        LoadConnections();
      }
    }

    private void LoadFamilies()
    {
      ICADeviceType type = m_typeComboBox.SelectedItem as ICADeviceType;
      m_familyComboBox.Items.Clear();
      foreach (ICADeviceFamily family in type.Families)
      {
        m_familyComboBox.Items.Add(family); 
      }
      // Expects the selected type to have at least one family.
      m_familyComboBox.SelectedIndex = 0;
    }

    private void LoadTypes()
    {
      m_typeComboBox.Items.Clear();
      foreach (ICADeviceType type in CatalogManager.Types)
      {
        m_typeComboBox.Items.Add(type);
      }
      // Expects the catalogue to hold at least one type.
      m_typeComboBox.SelectedIndex = 0;
    }

    private void LoadConnections()
    {
      m_connectionComboBox.Items.Clear();
      connection = null;
      ICADeviceFamily family = m_familyComboBox.SelectedItem as ICADeviceFamily;
      foreach (ICADeviceModel model in family.Models)
      {
        // DeviceModel and DeviceFirmware are set even when that firmware lists no connections.
        deviceModel = model;
        foreach (ICADeviceFirmware firmware in model.Firmwares)
        {
          deviceFirmware = firmware; 
          foreach (ICADeviceConnection con in firmware.Connections)
          {
            m_connectionComboBox.Items.Add(con);
          }
          break; //we need only 1, this is the default connection
        }
        break; //we need only 1 device model, use the 1st device in list as default
      }
      UpdateDriveName();
    }

    private void UpdateDriveName()
    {
      // For example, model caption "M1" and firmware caption "2" give "M1 - PRG2".
      m_driveNameLbl.Text = deviceModel.Caption + " - PRG" + deviceFirmware.Caption;
    }
  }
}
