/*
 * A Button that toggles a pushed state on each click and swaps its Image among up to six images
 * for normal, hover and disabled looks in the unpushed and pushed states. The constructor hooks
 * MouseEnter, MouseLeave, EnabledChanged and Click, and each handler picks an image from the
 * pushed flag and whichever images are set. ChangePushed is the shared path for clicks and outside
 * callers, and it checks the live cursor position so a toggle under the mouse shows a hover image.
 * The image properties only store their values, except ImageNormal, which also sets Image at once.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace BraroNex.Functions
{
    public class JDButton : System.Windows.Forms.Button
    {
        #region 変数宣言
        /// <summary>
        /// Flipped by every Click; each handler reads it to choose between the pushed and unpushed
        /// images.
        /// </summary>
        private bool pushed;
        private Image imagePushed;
        private Image imagePushedMouseEnter;
        private Image imagePushedDisabled;
        private Image imageNormal;
        private Image imageMouseEnter;
        private Image imageDisabled;
        #endregion

        #region プロパティ定義
        /// <summary>
        /// ボタン初期状態を指定します
        /// </summary>
        [Category("JDButton"),
        DefaultValue(null),
        Description("初期状態"),
        ]
        public bool Pushed
        {
            get
            {
                return this.pushed;
            }
            set
            {
                this.pushed = value;
                // Setting false changes no image, and setting true without ImagePushed only
                // changes the flag; ChangePushed also handles the unpushed image and hover.
                if (value && imagePushed != null)
                {
                    this.Image = imagePushed;   // 押された状態の画像を表示する
                }
            }
        }

        /// <summary>
        /// 押された後表示する画像を指定します
        /// </summary>
        [Category("JDButton"),
        DefaultValue(null),
        Description("押された後表示する画像"),
        ]
        public Image ImagePushed
        {
            get
            {
                return this.imagePushed;
            }
            set
            {
                this.imagePushed = value;
            }
        }

        /// <summary>
        /// 押された後マウスを上に置いた際に表示する画像を指定します
        /// </summary>
        [Category("JDButton"),
        DefaultValue(null),
        Description("押された後マウスを上に置いた際に表示する画像"),
        ]
        public Image ImagePushedMouseEnter
        {
            get
            {
                return this.imagePushedMouseEnter;
            }
            set
            {
                this.imagePushedMouseEnter = value;
            }
        }

        /// <summary>
        /// 押された後Disable状態の際に表示する画像を指定します
        /// </summary>
        [Category("JDButton"),
        DefaultValue(null),
        Description("押された後Disable状態の際に表示する画像"),
        ]
        public Image ImagePushedDisabled
        {
            get
            {
                return this.imagePushedDisabled;
            }
            set
            {
                this.imagePushedDisabled = value;
            }
        }

        /// <summary>
        /// 通常表示する画像を指定します
        /// </summary>
        [Category("JDButton"),
        DefaultValue(null),
        Description("通常表示する画像"),
        ]
        public Image ImageNormal
        {
            get
            {
                return this.imageNormal;
            }
            set
            {
                this.imageNormal = value;
                // Unlike the other image setters this one also shows the image at once, so
                // assigning it sets the button's starting look.
                this.Image = value;
            }
        }

        /// <summary>
        /// マウスを上に置いた際に表示する画像を指定します
        /// </summary>
        [Category("JDButton"),
        DefaultValue(null),
        Description("マウスを上に置いた際に表示する画像"),
        ]
        public Image ImageMouseEnter
        {
            get
            {
                return this.imageMouseEnter;
            }
            set
            {
                this.imageMouseEnter = value;
            }
        }

        /// <summary>
        /// Disableの際に表示する画像を指定します
        /// </summary>
        [Category("JDButton"),
        DefaultValue(null),
        Description("Disableの際に表示する画像"),
        ]
        public Image ImageDisabled
        {
            get
            {
                return this.imageDisabled;
            }
            set
            {
                this.imageDisabled = value;
            }
        }
        #endregion

         #region コンストラクタ
        public JDButton()
        {
            // Hooking the handlers here makes the image swapping work without any setup call;
            // Click drives the pushed toggle.
            this.MouseEnter += new EventHandler(JDButton_MouseEnter);
            this.MouseLeave += new EventHandler(JDButton_MouseLeave);
            //Enableが変更されたときに発生
            this.EnabledChanged += new EventHandler(JDButton_EnabledChanged);
            //Click発生時
            this.Click += new EventHandler(JDButton_Click);
        }
        #endregion

        #region 押された状態の変更
        /// <summary>
        /// ボタンの押された状態を変更します
        /// </summary>
        /// <param name="flag">true:押された</param>
        public void ChangePushed(bool flag)
        {
            pushed = flag;
            if (pushed)
            {
                // Without ImagePushed the flag changes but the shown image stays.
                if (imagePushed != null)
                {
                    // MousePosition is in screen coordinates, so it is turned into client
                    // coordinates before the ClientRectangle test; a toggle made with the mouse
                    // over the button shows the hover variant, or the plain one when no hover
                    // image is set.
                    Point pos = Control.MousePosition;
                    pos = this.PointToClient(pos);
                    //ボタン内にあればImagePushedMouseEnterを出力
                    if (this.ClientRectangle.Contains(pos))
                    {
                        this.Image = imagePushedMouseEnter ?? imagePushed;
                    }
                    else
                    {
                        this.Image = imagePushed;
                    }
                }
            }
            else
            {
                Point pos = Control.MousePosition;
                pos = this.PointToClient(pos);
                //ボタン内にあればImageMouseEnterを出力
                if (this.ClientRectangle.Contains(pos))
                {
                    this.Image = imageMouseEnter ?? imageNormal;
                }
                else
                {
                    this.Image = imageNormal;
                }
            }
        }
        #endregion

        #region イベント処理

        /// <summary>
        /// ボタンがCLICKされたとき
        /// </summary>
        private void JDButton_Click(object sender, EventArgs e)
        {
            if (pushed)
            {
                ChangePushed(false);
            }
            else
            {
                ChangePushed(true);
            }
        }

        /// <summary>
        /// ボタンのEnableが変更されたとき
        /// </summary>
        private void JDButton_EnabledChanged(object sender, EventArgs e)
        {
            // Nothing happens unless ImageDisabled is set, even when ImagePushedDisabled is.
            if (ImageDisabled != null)
            {
                if (this.Enabled)
                {
                    // On re-enabling, the non-hover image is chosen even if the cursor is over the
                    // button.
                    if (pushed && imagePushed != null)
                    {
                        this.Image = imagePushed;
                    }
                    else
                    {
                        this.Image = imageNormal;
                    }
                }
                else
                {
                    // A pushed button without ImagePushedDisabled falls back to the unpushed
                    // ImageDisabled.
                    if (pushed && imagePushedDisabled != null)
                    {
                        this.Image = imagePushedDisabled;
                    }
                    else
                    {
                        this.Image = imageDisabled;
                    }
                }
            }
        }

        /// <summary>
        /// ボタンにマウスが入ったとき
        /// </summary>
        private void JDButton_MouseEnter(object sender, EventArgs e)
        {
            // Hover swapping needs ImageMouseEnter; with only ImagePushedMouseEnter set, entering
            // changes nothing.
            if (imageMouseEnter != null)
            {
                if (pushed && imagePushedMouseEnter != null)
                {
                    this.Image = imagePushedMouseEnter;
                }
                else
                {
                    this.Image = imageMouseEnter;
                }
            }
        }

        /// <summary>
        /// マウスポインタがボタンから離れたとき
        /// </summary>
        private void JDButton_MouseLeave(object sender, EventArgs e)
        {
            // Both images must be set, so a button without a hover image keeps its image on
            // leaving; otherwise the flag picks the pushed or normal image.
            if (imageNormal != null && imageMouseEnter != null)
            {
                if (pushed && imagePushed != null)
                {
                    this.Image = imagePushed;
                }
                else
                {
                    this.Image = imageNormal;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// EventArgs subclass that carries a single public text field.
    /// </summary>
    public class JDDataGridViewEventArgs : EventArgs
    {
        public string text;
    }

}
