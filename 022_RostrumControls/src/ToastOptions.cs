using System;
using System.Windows;
using System.Windows.Media;

namespace Rostrum.Controls
{
    /// <summary>
    /// Plain settings holder with no validation, so any value (zero or negative sizes, null
    /// brushes) passes through to whatever reads it. Time is in milliseconds if read as such; the
    /// default 2000 suits a two-second notice. Background is parsed once per instance from a hex
    /// string, giving a fresh SolidColorBrush rather than a shared frozen one. Icon, BorderBrush
    /// and HorizontalContentAlignment keep their type defaults: the enum's zero member, null, and
    /// Left. Closed and Click have internal setters, so callers outside this assembly can read but
    /// not assign them.
    /// </summary>
    public class ToastOptions
    {
        /// <summary>
        /// 显示时长
        /// </summary>
        public int Time { get; set; } = 2000;
        /// <summary>
        /// 宽度
        /// </summary>
        public double Width { get; set; } = 200;
        /// <summary>
        /// 高度
        /// </summary>
        public double Height { get; set; } = 48;
        /// <summary>
        /// 弹出位置
        /// </summary>
        public ToastLocation Location { get; set; } = ToastLocation.Default;
        /// <summary>
        /// 图标
        /// </summary>
        public ToastIcons Icon { get; set; }
        /// <summary>
        /// 前景
        /// </summary>
        public Brush Foreground { get; set; } = Brushes.White;
        /// <summary>
        /// 边框
        /// </summary>
        public Brush BorderBrush { get; set; }
        /// <summary>
        /// 字体样式
        /// </summary>
        public FontStyle FontStyle { get; set; } = SystemFonts.MessageFontStyle;
        /// <summary>
        /// 字体宽度
        /// </summary>
        public FontStretch FontStretch { get; set; } = FontStretches.Normal;
        /// <summary>
        /// 字体大小
        /// </summary>
        public double FontSize { get; set; } = SystemFonts.MessageFontSize;
        /// <summary>
        /// 字体Family
        /// </summary>
        public FontFamily FontFamily { get; set; } = SystemFonts.MessageFontFamily;
        /// <summary>
        /// 字体权重
        /// </summary>
        public FontWeight FontWeight { get; set; } = SystemFonts.MenuFontWeight;
        /// <summary>
        /// 图标尺寸
        /// </summary>
        public double IconSize { get; set; } = 26;
        /// <summary>
        /// 圆角
        /// </summary>
        public CornerRadius CornerRadius { get; set; } = new CornerRadius(5);
        /// <summary>
        /// 边框厚度
        /// </summary>
        public Thickness BorderThickness { get; set; } = new Thickness(1);
        /// <summary>
        /// 背景色
        /// </summary>
        public Brush Background { get; set; } = (SolidColorBrush)new BrushConverter().ConvertFromString("#2E2929");
        /// <summary>
        /// 内容垂直对齐
        /// </summary>
        public VerticalAlignment VerticalContentAlignment { get; set; } = VerticalAlignment.Center;
        /// <summary>
        /// 内容水平对齐
        /// </summary>
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
        /// <summary>
        /// 关闭时事件
        /// </summary>
        public EventHandler<EventArgs> Closed { get; internal set; }
        /// <summary>
        /// 点击时事件
        /// </summary>
        public EventHandler<EventArgs> Click { get; internal set; }
    }
}
