// The player names types of the VB20 protocol namespace by its last part (VB20.DataFileType,
// VB20.ConfigFileType, VB20.ChannelRecordingStatus), also in files that do not import it.
global using VB20 = Melledor.StreamingServer.Comms.Common.VB20;
