/*
 * Spine runtime enums and small interfaces. IConstraint inherits IUpdatable, so every constraint
 * supplies both Update and Order. TextureLoader's Load takes an AtlasPage and a path, while Unload
 * takes the texture as a plain object. IBoneTimeline and ISlotTimeline each expose one index.
 */
namespace Spine
{
    public enum BlendMode
    {
        Normal,
        Additive,
        Multiply,
        Screen,
    }

    public interface IBoneTimeline
    {
        int BoneIndex { get; }
    }

    public interface IConstraint : IUpdatable
    {
        int Order { get; }
    }

    public interface IHasRendererObject
    {
        object RendererObject { get; set; }
    }

    public interface ISlotTimeline
    {
        int SlotIndex { get; }
    }

    public interface IUpdatable
    {
        void Update();
    }

    /// <summary>
    /// Setup is 0, so an unset MixBlend field reads as Setup.
    /// </summary>
    public enum MixBlend
    {
        Setup,
        First,
        Replace,
        Add,
    }

    public enum MixDirection
    {
        In,
        Out,
    }

    public enum PositionMode
    {
        Fixed,
        Percent,
    }

    public enum RotateMode
    {
        Tangent,
        Chain,
        ChainScale,
    }

    public enum SpacingMode
    {
        Length,
        Fixed,
        Percent,
    }

    public interface TextureLoader
    {
        void Load(AtlasPage page, string path);
        void Unload(object texture);
    }

    public enum TextureWrap
    {
        MirroredRepeat,
        ClampToEdge,
        Repeat,
    }
}
