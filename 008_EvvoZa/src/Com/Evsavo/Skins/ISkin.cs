namespace EvvoZa.Com.Evsavo.Skins
{
    using System.Drawing;

    /// <summary>
    /// Contract that each theme implements. It has three background images, then six buttons. Each
    /// button is followed by its "Over" image, shown while the mouse is over it. TitleColor returns
    /// a Brush and the rest return a Color. Brush ownership differs: YellowSkin creates a new brush
    /// per call, while GreenSkin and RedSkin return the shared Brushes.White, which must not be
    /// disposed. Adding a member here means adding it to all three skins.
    /// </summary>
    public interface ISkin
    {
        /// <summary>
        /// 皮肤LOGO
        /// </summary>
        /// <returns></returns>
        Image SkinLogo();

        /// <summary>
        /// 菜单的背景
        /// </summary>
        /// <returns></returns>
        Image SkinMenuBackground();

        /// <summary>
        /// TabMenu的背景
        /// </summary>
        /// <returns></returns>
        Image SkinMenuTool();

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <returns></returns>
        Image ButtonClose();

        /// <summary>
        /// 当鼠标滑过
        /// </summary>
        /// <returns></returns>
        Image ButtonCloseOver();

        /// <summary>
        /// 最大化按钮
        /// </summary>
        /// <returns></returns>
        Image ButtonMax();

        /// <summary>
        /// 当鼠标滑过
        /// </summary>
        /// <returns></returns>
        Image ButtonMaxOver();

        /// <summary>
        /// 正常显示按钮
        /// </summary>
        /// <returns></returns>
        Image ButtonNormal();

        /// <summary>
        /// 当鼠标滑过
        /// </summary>
        /// <returns></returns>
        Image ButtonNormalOver();

        /// <summary>
        /// 最小化按钮
        /// </summary>
        /// <returns></returns>
        Image ButtonMin();

        /// <summary>
        /// 当鼠标滑过
        /// </summary>
        /// <returns></returns>
        Image ButtonMinOver();

        /// <summary>
        /// 菜单按钮
        /// </summary>
        /// <returns></returns>
        Image ButtonMenu();

        /// <summary>
        /// 当鼠标滑过
        /// </summary>
        /// <returns></returns>
        Image ButtonMenuOver();

        /// <summary>
        /// 意见反馈
        /// </summary>
        /// <returns></returns>
        Image ButtonOpinion();

        /// <summary>
        /// 当鼠标滑过
        /// </summary>
        /// <returns></returns>
        Image ButtonOpinionOver();

        /// <summary>
        /// 主窗口的边框
        /// </summary>
        /// <returns></returns>
        Color BorderColor();

        /// <summary>
        /// 标签文字的颜色
        /// </summary>
        /// <returns></returns>
        Brush TitleColor();

        /// <summary>
        /// 菜单选中的底色
        /// </summary>
        /// <returns></returns>
        Color MenuSelectedColor();

        /// <summary>
        /// 菜单鼠标滑过的底色
        /// </summary>
        /// <returns></returns>
        Color MenuOverColor();

        /// <summary>
        /// 菜单字体颜色
        /// </summary>
        /// <returns></returns>
        Color MenuTextColor();

        /// <summary>
        /// 进度条的前景色
        /// </summary>
        /// <returns></returns>
        Color ProgressBarColor();
    }
}
