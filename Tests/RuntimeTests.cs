/*
 * Checks Vuforia runtime behaviours by building their GameObject hierarchies by hand, sending
 * Unity messages such as Update and OnRenderObject through SendMessage, then reading transforms,
 * child counts and active flags. Child puts a named GameObject under a parent, which is how the
 * tests build previews, guide views and multi-target parts. Tests that need Vuforia enabled switch
 * it on only around the call that reads it.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.Rendering;
using Vuforia;
using Xunit;

public class RuntimeTests
{
    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    [Fact]
    public void AwakeRemovesThePreviewChildrenWhenVuforiaIsEnabled()
    {
        var target = new GameObject("ModelTarget");
        var preview = Child(target, "EditorPreview_Model");
        var content = Child(target, "Content");
        EditorHost.SetVuforiaEnabled(true);
        // The behaviour removes the preview as it is added, so Vuforia needs to be enabled only
        // around AddComponent.
        target.AddComponent<PreviewModelTurnOffBehaviour>();
        EditorHost.SetVuforiaEnabled(false);
        // Unity's == reports the destroyed preview as null; Content stays as the only child.
        Assert.True(preview == null);
        Assert.Equal(new[] { content.transform }, new[] { target.transform.GetChild(0) });
        Assert.Equal(1, target.transform.childCount);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void UpdateViewTurnsOnTheChosenGuideViewOnly(bool use3DGuideView)
    {
        var guideViews = new GameObject("GuideView");
        var view2D = Child(guideViews, "GuideView2D");
        view2D.AddComponent<GuideView2DBehaviour>();
        var view3D = Child(guideViews, "GuideView3D");
        view3D.AddComponent<GuideView3DBehaviour>();
        var behaviour = guideViews.AddComponent<TargetGuideViewBehaviour>();
        // Capture keeps UpdateView's console output out of the test's own output.
        EditorHost.Capture(() => behaviour.UpdateView("Astronaut", new GuideView(), use3DGuideView));
        Assert.Equal(use3DGuideView, view3D.activeSelf);
        Assert.Equal(!use3DGuideView, view2D.activeSelf);
    }

    [Fact]
    public void TheHolographicCanvasStaysNineUnitsInFrontOfTheCamera()
    {
        var arCamera = new GameObject("ARCamera");
        arCamera.AddComponent<Camera>();
        arCamera.AddComponent<VuforiaBehaviour>();
        arCamera.transform.position = new Vector3(1, 2, 3);
        // A 90° turn about up points the camera's forward from +Z to +X, so nine units in front of
        // (1, 2, 3) is (10, 2, 3); after moving the camera to the origin, Update puts the canvas
        // at (9, 0, 0).
        arCamera.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        var canvasObject = new GameObject("Canvas");
        var canvas = canvasObject.AddComponent<Canvas>();
        canvasObject.AddComponent<SessionRecorderHolographicCanvas>();
        Assert.Equal(RenderMode.WorldSpace, canvas.renderMode);
        Assert.Equal(new Vector3(10, 2, 3), canvas.transform.position);

        arCamera.transform.position = Vector3.zero;
        canvasObject.SendMessage("Update");
        Assert.Equal(new Vector3(9, 0, 0), canvas.transform.position);
    }

    [Theory]
    [InlineData(6f, 2)]
    [InlineData(7f, 0)]
    public void AVoxelSplitsWithinFourTimesItsSizeFromTheCamera(float distance, int children)
    {
        var tree = new GameObject("MeshSetRoot").AddComponent<MeshSetBehaviour>();
        tree.Setup(IntPtr.Zero, 1, RefineMode.REPLACE, false, true, null);
        // The box is a centre followed by three half-axis vectors, here a unit cube at the origin,
        // used for the tile and both its children.
        var unitBox = new PCBoundingVolume { box = new[] { 0f, 0, 0, 0.5f, 0, 0, 0, 0.5f, 0, 0, 0, 0.5f } };
        var tile = new PCTile { boundingVolume = unitBox, children = new[] { new PCTile { boundingVolume = unitBox }, new PCTile { boundingVolume = unitBox } } };
        var voxel = tree.CreateVoxel(tree, tree.transform, tile, 0, Vector3.zero, TilesetUtil.GetBounds(tile), 0, VuforiaWrapper.Instance);
        var camera = new GameObject("Camera").AddComponent<Camera>();
        // The camera sits 6 or 7 units in front; at 6 the voxel creates its tile's two children,
        // at 7 none.
        camera.transform.position = new Vector3(0, 0, -distance);
        // Camera.main is assigned directly here so the render callbacks find this camera.
        Camera.main = camera;
        // The tree gets OnRenderObject before the voxel's OnWillRenderObject, in the order the
        // test runs them for one frame.
        tree.SendMessage("OnRenderObject");
        voxel.OnWillRenderObject();
        Assert.Equal(children, voxel.transform.childCount);
    }

    [Fact]
    public void AReloadWhileTheVisibilityCheckWaitsForAFrameLetsTheCheckGoOn()
    {
        var tree = new GameObject("MeshSetRoot").AddComponent<MeshSetBehaviour>();
        var voxel = new GameObject("Voxel").AddComponent<MeshVoxel>();
        // The loop runs 101 times, 0 to 100 inclusive, registering the same voxel before the check
        // starts.
        for (var i = 0; i <= 100; i++)
        {
            tree.ContentLoaded(voxel);
        }
        // Unity resumes the coroutine frame by frame; here the test does, with a reload in between.
        var check = (IEnumerator)typeof(VoxelTree).GetMethod("CheckVisibility", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, null);
        check.MoveNext();
        // The reload happens while the check is suspended; on resuming it must still yield a
        // WaitForSeconds rather than end.
        tree.ForceReLoad();
        check.MoveNext();
        Assert.IsType<WaitForSeconds>(check.Current);
    }

    [Fact]
    public void TheSimulatorKeepsTheUpwardTiltOfItsCamera()
    {
        var simulator = new GameObject("Simulator");
        // A negative angle about right tilts forward upward by 10°; SetupValues and one Update
        // must leave that direction unchanged.
        simulator.transform.rotation = Quaternion.AngleAxis(-10, Vector3.right);
        var forward = simulator.transform.forward;
        simulator.AddComponent<SimulatorController>().SetupValues();
        simulator.SendMessage("Update");
        Assert.Equal(forward, simulator.transform.forward);
    }

    [Fact]
    public void AMultiTargetsChildTargetWithoutRendererIsSimulatedToo()
    {
        var multiTarget = new GameObject("MultiTarget");
        var childTargets = Child(multiTarget, "ChildTargets");
        var front = Child(childTargets, "Front");
        // Front has a renderer and Anchor has none; both are simulated, giving two children, and
        // Front's own renderer is switched off.
        front.AddComponent<MeshRenderer>();
        Child(childTargets, "Anchor");
        var simulated = SimulatorVisualizationFactory.CreateMultiTargetSimulationRepresentation(
            multiTarget.AddComponent<MultiTargetBehaviour>(), SimulatedVisibilty.AnyAngle);
        Assert.False(front.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(2, simulated.GetSimulatedObjectTransform().GetChild(0).childCount);
    }

    /// <summary>
    /// Metal is legacy whatever the format; Vulkan is legacy with YUV but not with NV21.
    /// </summary>
    [Theory]
    [InlineData(GraphicsDeviceType.Metal, PIXEL_FORMAT.NV21, true)]
    [InlineData(GraphicsDeviceType.Vulkan, PIXEL_FORMAT.NV21, false)]
    [InlineData(GraphicsDeviceType.Vulkan, PIXEL_FORMAT.YUV, true)]
    public void LegacyRenderingIsUsedForMetalAndGlEs2AndForFormatsTheCommandBufferCannotTake(GraphicsDeviceType api, PIXEL_FORMAT format, bool legacy)
    {
        Assert.Equal(legacy, LegacyRenderingConfiguration.IsLegacyRenderingEnabled(api, format));
    }

    [Fact]
    public void AnUnsupportedRendererApiIsRefused()
    {
        // 99 is passed as a device type that is not one of the API values listed above, and the
        // check throws.
        Assert.Throws<LegacyRenderingConfiguration.RendererApiNotSupportedException>(() =>
            LegacyRenderingConfiguration.IsLegacyRenderingEnabled((GraphicsDeviceType)99, PIXEL_FORMAT.RGB888));
    }
}
