/// <summary>
/// Selects whether a camera capture yields a thumbnail or full-size photo.
/// </summary>
public enum AN_CameraCaptureType {

	Thumbnail = 0,
	FullSizePhoto = 1
}
