/*
 * Shapes a borderless form or a button to the non-transparent pixels of a bitmap.
 * CreateControlRegion sizes the control to the bitmap and sets the bitmap as its background. It
 * then builds a Region from the path that CalculateControlGraphicsPath returns. That path is a
 * union of one-pixel-high rectangles, one for each horizontal run of pixels whose color differs
 * from the top-left pixel.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BraroNex.Functions
{
    /// <summary>  
    /// 根据位图分析出用于绘制窗体和按钮的图形路径  
    /// </summary>  
    public class BitmapRegion
    {
        /// <summary>  
        /// 构造函数  
        /// </summary>  
        public BitmapRegion()
        {
        }
        /// <summary>  
        /// 用指定的位图为窗体和按钮控件创建区域, 使得指定位图透明色部分不可见，必须保证位图的左上角为透明色  
        /// </summary>  
        /// <param name="control">窗体或按钮控件</param>  
        /// <param name="bitmap">位图图像</param>  
        public static void CreateControlRegion(Control control, Bitmap bitmap)
        {
            // A null control or bitmap is ignored silently, and the control is left unchanged.
            if (control == null || bitmap == null)
            {
                return;
            }
            control.Width = bitmap.Width;
            control.Height = bitmap.Height;
            // Only Form and Button get a region; any other control is just resized to the bitmap.
            if (control is Form)
            {
                Form f = (Form)control;
                // With no border, the window's top-left corner is the bitmap's top-left corner, so
                // the region lines up with the background image.
                f.FormBorderStyle = FormBorderStyle.None;
                f.BackgroundImage = bitmap;
                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);
                f.Region = new Region(graphicsPath);
                graphicsPath.Dispose();
            }
            else if (control is Button)
            {
                Button b = (Button)control;
                b.Text = "";
                b.Cursor = Cursors.Hand;
                b.BackgroundImage = bitmap;
                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);
                b.Region = new Region(graphicsPath);
                graphicsPath.Dispose();
            }
        }
        /// <summary>  
        /// 计算控件的图形路径  
        /// </summary>  
        /// <param name="bitmap">窗体的位图图像</param>  
        /// <returns>返回计算得到的图形路径</returns>  
        public static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            //创建 GraphicsPath 对象  
            GraphicsPath graphicsPath = new GraphicsPath();
            //以左上角像素的颜色为标准  
            Color colorTransparent = bitmap.GetPixel(0, 0);
            int colOpaquePixel = 0;
            for (int row = 0; row < bitmap.Height; row++)
            {
                colOpaquePixel = 0;
                for (int col = 0; col < bitmap.Width; col++)
                {
                    // Any pixel not exactly equal to the top-left color counts as opaque, so
                    // near-matching colors stay visible.
                    if (bitmap.GetPixel(col, row) != colorTransparent)
                    {
                        colOpaquePixel = col;
                        int colNext = col;
                        //查找高亮度连续值  
                        for (colNext = colOpaquePixel; colNext < bitmap.Width; colNext++)
                        {
                            if (bitmap.GetPixel(colNext, row) == colorTransparent)
                            {
                                break;
                            }
                        }
                        //生成矩形区域并添加到 GraphicsPath 对象中  
                        graphicsPath.AddRectangle(new Rectangle(colOpaquePixel, row, colNext - colOpaquePixel, 1));
                        // colNext is the first transparent pixel or Width, so the loop's col++
                        // steps past it. For example, the row T O O T O gives the rectangles
                        // (1,row,2,1) and (4,row,1,1).
                        col = colNext;
                    }
                }
            }
            // The caller owns the returned path; CreateControlRegion disposes it once the Region
            // has been built.
            return graphicsPath;
        }
    }
}
