/*
 * Checks the flashing prediction point with its payment panels, and the webcam snapshot that
 * becomes the face texture on gamePlay.
 */
using UnityEngine;
using Xunit;

public class PanelTests : Play {
	[Fact]
	public void PredictionPointFlashesAndItsPanelsOpenAndClose() {
		Table(true);
		// The waits add up to bracket one flash: shown at 0.9 s, hidden by 1.1 s, shown again by
		// 1.35 s.
		Run("press Inner_wheel nextBtnFree", "wait 0.9");
		Assert.True(Shown("winningNumber") && Shown("euroFLashing") && Shown("americanFLasshing"));
		Run("wait 0.2");
		Assert.False(Shown("winningNumber") || Shown("euroFLashing") || Shown("americanFLasshing"));
		Run("wait 0.25");
		Assert.True(Shown("winningNumber"));
		Run("press Main Camera showPaymentOption");
		Assert.True(Shown("paymentPanel"));
		Assert.False(Shown("paymentBox"));
		Run("press Main Camera paymentConfirmed");
		Assert.True(Shown("paymentBox"));
		Assert.False(Shown("alertbox"));
		Run("press Main Camera removePanel");
		Assert.False(Shown("paymentPanel") || Shown("paymentBox"));
		Assert.True(Shown("alertbox"));
		Clean();
	}

	[Fact]
	public void SnapshotCopiesTheWebcamFrameToTheFace() {
		Run("load camera");
		Assert.IsType<WebCamTexture>(Get<Renderer>("webcam").material.mainTexture);
		Run("click Click");
		Assert.Equal("gamePlay", Level);
		Texture face = Get<Renderer>("face").material.mainTexture;
		// Assert.Same requires the face to use the very texture object held in
		// cameraController.snap, sized 400 by 300.
		Assert.Same(cameraController.snap, face);
		Assert.Equal(400, face.width);
		Assert.Equal(300, face.height);
		Clean();
	}
}
