/*
 * Covers small scene and item helpers. Visibility messages from a rendered part reach the
 * SceneItemParent two levels above it, and editor scene data fills its level list on Awake. The
 * signature check logs its SDK call and refuses, and ItemFactory types items by id.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void ARenderedPartTellsTheSceneItemAboveItAndTogglesItsAnimation()
	{
		World.Reset();
		GameObject item = new GameObject("Item");
		SceneItemParent parent = item.AddComponent<SceneItemParent>();
		GameObject middle = new GameObject("Middle");
		middle.transform.parent = item.transform;
		GameObject part = new GameObject("Part");
		part.transform.parent = middle.transform;
		Animation animation = part.AddComponent<Animation>();
		part.AddComponent<CreameRenderCharacter>();

		// Becoming visible sets the parent's IsRendering and enables the part's animation, and
		// becoming invisible clears both.
		part.SendMessage("OnBecameVisible");
		Assert.True(parent.IsRendering);
		Assert.True(animation.enabled);
		part.SendMessage("OnBecameInvisible");
		Assert.False(parent.IsRendering);
		Assert.False(animation.enabled);

		GameObject alone = new GameObject("Alone");
		alone.AddComponent<CreameRenderCharacter>();
		// A part with no SceneItemParent above it must take both messages without throwing.
		alone.SendMessage("OnBecameVisible");
		alone.SendMessage("OnBecameInvisible");
	}

	[Fact]
	public void EditorSceneDataListsTheLevelIds()
	{
		World.Reset();
		GameObject holder = new GameObject("SceneID");
		CustomSceneID sceneId = holder.AddComponent<CustomSceneID>();
		// The list stays null until IsEditorSceneData is set and Awake runs. A frame later the
		// holder still exists.
		Assert.Null(sceneId.EditorSceneID);
		sceneId.IsEditorSceneData = true;
		holder.SendMessage("Awake");
		Assert.Equal(new[] { 10001, 10002, 10003 }, sceneId.EditorSceneID);
		Host.Advance(0.02f);
		Assert.NotNull(GameObject.Find("SceneID"));
	}

	[Fact]
	public void TheSignatureCheckReachesTheActivityAndRefuses()
	{
		World.Reset();
		Assert.Contains("InitSDK4", World.Log(() => Assert.False(SignatureVerify.IsCorrect())));
	}

	[Fact]
	public void ItemsTakeTheirTypeFromTheFirstDigitOfTheirId()
	{
		// A leading digit of 1, 2 or 3 gives Prop, Equipment or Other.
		Assert.Equal(ItemType.Prop, ItemFactory.GetTypeById(1001100));
		Assert.Equal(ItemType.Equipment, ItemFactory.GetTypeById(2000001));
		Assert.Equal(ItemType.Other, ItemFactory.GetTypeById(3000000));
		// The created item keeps the id and count it was given.
		CommonItem item = ItemFactory.CreatItemByID(1005100, 4);
		Assert.Equal(1005100, item.ItemID);
		Assert.Equal(4, item.ItemCount);
	}
}
