// Stand-in for Managed DirectX's Microsoft.DirectX.DirectInput (the Windows joystick API): the
// joystick members the player's JoystickControl calls. Plain stand-in for a device: no game
// controller is ever attached, so enumeration returns none and no Device can be opened.
using System;
using System.Collections;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectInput
{
    public enum DeviceClass { GameControl = 4 }

    [Flags]
    public enum EnumDevicesFlags { AllDevices = 0, AttachedOnly = 1 }

    [Flags]
    public enum CooperativeLevelFlags { Exclusive = 1, NonExclusive = 2, Foreground = 4, Background = 8 }

    public enum DeviceDataFormat { Joystick = 3 }

    public struct DeviceInstance
    {
        public Guid InstanceGuid;
        public string ProductName;
    }

    public class DeviceList : IEnumerable
    {
        private readonly DeviceInstance[] _devices = new DeviceInstance[0];

        public int Count => _devices.Length;

        public IEnumerator GetEnumerator() => _devices.GetEnumerator();
    }

    public static class Manager
    {
        public static DeviceList GetDevices(DeviceClass deviceClass, EnumDevicesFlags flags) => new DeviceList();
    }

    public struct JoystickState
    {
        public int X, Y, Z, Rz;

        public byte[] GetButtons() => new byte[128];
    }

    public class Device : IDisposable
    {
        public Device(Guid instanceGuid)
        {
            throw new ArgumentException("No DirectInput device is attached with instance " + instanceGuid);
        }

        public JoystickState CurrentJoystickState => new JoystickState();

        public void SetCooperativeLevel(Control control, CooperativeLevelFlags flags) { }
        public void SetDataFormat(DeviceDataFormat format) { }
        public void Acquire() { }
        public void Unacquire() { }
        public void Poll() { }
        public void Dispose() { }
    }
}
