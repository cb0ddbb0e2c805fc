/// <summary>
/// How Scene4.GetScreenshot takes the picture.
/// </summary>
public enum CaptureMethod {
	AppCapture_Synch
}
