/*
 * Checks the interface scripts on bare objects: the damage flash and the view knock, a floating
 * element's one-time move towards the screen's edge, the thanks popup's close, and the weapon
 * button's textures and prices. Each test builds its own objects and drives frames with
 * PlayerLoop.Frame.
 */
using UnityEngine;
using Xunit;

public class InterfaceTests : Scene {
	[Fact]
	public void TheDamageFlashFadesAndKnocksTheView() {
		GameObject player = new GameObject("Player");
		SelfDamageView view = player.AddComponent<SelfDamageView>();
		view.TextureDamage = new Texture2D();
		player.AddComponent<MouseLooking>();
		view.Damage();
		PlayerLoop.Frame(1 / 30f);
		// One frame after Damage the flash alpha is 0.99, and the next gives 0.9801, 0.99 squared:
		// each of these frames multiplies the alpha by 0.99.
		Assert.Equal(0.99f, GUI.color.a);
		PlayerLoop.Frame(1 / 30f);
		Assert.Equal(0.9801f, GUI.color.a, 4);
		Vector3 knock = player.transform.rotation.eulerAngles;
		// The knock is random but bounded by 10 degrees either way on x and y; an x of exactly 0
		// would mean no knock.
		Assert.True(knock.x != 0 && knock.x >= -10 && knock.x <= 10 && knock.y >= -10 && knock.y <= 10);

		// With no view to knock and no texture, the flash alone.
		SelfDamageView flash = new GameObject("Flash").AddComponent<SelfDamageView>();
		// With the first view disabled only the new flash draws, so the alpha read after the frame
		// is its own 0.99.
		view.enabled = false;
		flash.Damage();
		PlayerLoop.Frame(1 / 30f);
		Assert.Equal(0.99f, GUI.color.a);
	}

	/// <summary>
	/// The screen's aspect is 2000 / 1000 = 2.0 against the 1.7777 design limit: Relative adds the
	/// excess, 1.5 + (2.0 - 1.7777) = 1.7223, mirrored on the left; Proportional scales, 0.8889 ×
	/// 2.0 / 1.7777 ≈ 1.0.
	/// </summary>
	[Theory]
	[InlineData(UIFloatingElement.UIFloatType.Relative, UIFloatingElement.UIFloatSide.Right, 1.5f, 1.7223f)]
	[InlineData(UIFloatingElement.UIFloatType.Relative, UIFloatingElement.UIFloatSide.Left, -1.5f, -1.7223f)]
	[InlineData(UIFloatingElement.UIFloatType.Proportional, UIFloatingElement.UIFloatSide.Right, 0.8889f, 1.0f)]
	public void AFloatingElementMovesToTheScreensEdgeOnce(UIFloatingElement.UIFloatType type, UIFloatingElement.UIFloatSide side, float x, float moved) {
		Screen.width = 2000;
		Screen.height = 1000;
		GameObject element = new GameObject("Element");
		// Kept inactive while it is set up, so Awake waits for SetActive(true), after type and
		// side are set.
		element.SetActive(false);
		element.transform.localPosition = new Vector3(x, 0, 0);
		UIFloatingElement floating = element.AddComponent<UIFloatingElement>();
		floating.type = type;
		floating.side = side;
		element.SetActive(true);
		PlayerLoop.Frame(1 / 30f);
		Assert.Equal(moved, element.transform.localPosition.x, 3);
		// The component removes itself after moving, so the move happens only once.
		Assert.Null(element.GetComponent<UIFloatingElement>());
	}

	[Fact]
	public void AClickClosesTheThanksPopup() {
		GameObject popup = new GameObject("ThanksPopup");
		GameObject close = new GameObject("Close");
		close.transform.parent = popup.transform;
		close.AddComponent<ThanksPopup>();
		// The Close child handles the click and hides its parent popup.
		close.SendMessage("OnMouseDown");
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void TheWeaponButtonSwapsItsTextureAndHidesThePrices() {
		WeaponButtonController button = new GameObject("Button").AddComponent<WeaponButtonController>();
		button.backgorundObject = new GameObject("Background");
		Material material = new Material();
		button.backgorundObject.AddComponent<MeshRenderer>().materials = new Material[] { material };
		button.selectedTexture = new Texture();
		button.notSelectedTexture = new Texture();
		// Only the second price object has a TextMesh, so the text check reads index 1.
		button.priceObjects = new GameObject[] { new GameObject("Price"), new GameObject("Price") };
		TextMesh price = button.priceObjects[1].AddComponent<TextMesh>();

		button.Select(true);
		Assert.Same(button.selectedTexture, material.mainTexture);
		Assert.True(button.selected);
		// Selecting hides every price object.
		Assert.False(button.priceObjects[0].activeSelf || button.priceObjects[1].activeSelf);
		button.Select(false);
		Assert.Same(button.notSelectedTexture, material.mainTexture);

		// The index picks the price object: 500 goes to the TextMesh at index 1, and 700 to index
		// 0, which has none and leaves it alone.
		button.SetTextToPriceStribng("500", 1);
		button.SetTextToPriceStribng("700", 0);
		Assert.Equal("500", price.text);
	}
}
