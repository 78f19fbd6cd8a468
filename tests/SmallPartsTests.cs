/*
 * Checks small home-screen pieces: popups, tab pages, localized labels, the UI height and a body's
 * centre of mass.
 */
using UnityEngine;
using Xunit;

public class SmallPartsTests
{
	[Fact]
	public void PopupShowsAndExitHidesItAfterTheAnimation()
	{
		Start.Scene("Home");
		Start.Run("click PopupButton");
		Assert.True(Start.Shown("Popup"));
		// Exit starts the hiding animation: the popup is still shown at 0.4 s and gone by 0.6 s.
		Start.Run("click PopupExit", "wait 0.4");
		Assert.True(Start.Shown("Popup"));
		Start.Run("wait 0.2");
		Assert.False(Start.Shown("Popup"));
	}

	[Fact]
	public void ShopPopupOpensOnTheGoldTab()
	{
		Start.Scene("Home");
		Start.Run("click ShopPopupButton");
		Assert.True(Start.Get<UIToggle>("GoldTab").value);
		Assert.True(Start.Shown("ShopPopup/GoldPage"));
		Assert.False(Start.Shown("ItemPage"));
	}

	[Fact]
	public void LabelsTakeEnglishOnlyOffAJapaneseSystem()
	{
		Start.Scene("Home");
		Assert.Equal("Welcome, Captain!", Start.Text("LocalizedLabel"));
		Assert.Equal(50, Start.Get<TypewriterEffect>("LocalizedLabel").charsPerSecond);
		Assert.StartsWith("Congratulations! \nYou completed", Start.Text("EndingLabel"));
		Start.Scene("Home", japanese: true);
		Assert.Equal("ようこそ、隊長！", Start.Text("LocalizedLabel"));
		// Only the English text gets 50 characters per second.
		Assert.NotEqual(50, Start.Get<TypewriterEffect>("LocalizedLabel").charsPerSecond);
		Assert.Equal("おめでとうございます！", Start.Text("EndingLabel"));
	}

	[Fact]
	public void UIHeightFollowsTheScreen()
	{
		Start.Scene("Home");
		UIRoot root = Start.Get<UIRoot>("UI Root");
		// The heights fit 240 at 4:3 or wider, rising on taller screens: 800x800 is 1:1, and 240 ×
		// (4/3) / 1 = 320.
		Assert.Equal(240, root.manualHeight);
		Start.Run("screen 800 800");
		Assert.Equal(320, root.manualHeight);
		Start.Run("screen 1600 600");
		Assert.Equal(240, root.manualHeight);
	}

	[Fact]
	public void SelfHideEffectHidesItself()
	{
		Start.Scene("Home");
		Start.Run("call SelfHideEffect OnDestroySelf");
		Assert.False(Start.Shown("SelfHideEffect"));
	}

	[Fact]
	public void BodyCentreOfMassIsLowered()
	{
		Start.Scene("Home");
		// Vector3 equality here allows a squared difference under 1e-10, so this check is not
		// exact.
		Assert.Equal(new Vector3(0, -0.5f, 0), Start.Get<Rigidbody>("Home/Body").centerOfMass);
	}
}
