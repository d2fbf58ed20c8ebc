using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using LEDCommon;
using LEDCommunication;
using LEDEntity;
using LEDLib;
using LEDPlayData;
using LEDTools;
using LEDTypes;
using LEDUpdate;
using LEDCardFunctions;
using System.Threading;
using System.ComponentModel;

namespace simpleledecs
{
    public class Page_Weather : UserControl,IReceiveObj,ILanguage
    {
        private EventSwitchEx eventSwitchex = new EventSwitchEx();
        private RichTextBox richTextBox1 = new RichTextBox();
        public Page_Weather()
        {
            InitializeComponent();
            this.uiSyncContext = SynchronizationContext.Current;
        }
        #region 语言更改
        public void ApplyResource()
        {
            Logger.Log(String.Format("multilanguage:{0}",this.Name));
            MultiLanguage.HandleAllControls(this);
            foreach (ToolStripItem item in this.toolStrip1.Items)
            {
                item.Text = MultiLanguage.GetUIString(this, item);
            }

            var disabled = this.eventSwitchex.TryDisable();

            if (this.weather != null)
            {
                EffectEventHelper.ReloadAndSetEffect(this.comboBoxExEffect, weather.SupportedEffects, this.weather.Effect.effect);
            }
            SpeedHelper.LoadSpeed("EffectSpeed",this.comboBoxExEffectSpeed);
            ComboBoxItemsHelper.Load("BorderPlayType",this.comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed",this.comboBoxExBorderSpeed);

            if (disabled)
            {
                this.eventSwitchex.Enable();
            }
        }
        #endregion

        #region 接口实现
        /// <summary>
        /// 实现接收到对象后的逻辑
        /// </summary>
        /// <param name="obj"></param>
        public void ReceiveObj(Object obj)
        {
            this.weather = obj as Zone_Weather;
            //控件值更改的事件不触发
            var disabled = this.eventSwitchex.TryDisable();

            this.ChangeColor();

            if (this.weather != null)
            {
                EffectEventHelper.ReloadAndSetEffect(this.comboBoxExEffect, weather.SupportedEffects, this.weather.Effect.effect);
                this.weather.UpdatePosAndSizeToTextBox();

                this.weather.RefreshWeatherInfo = UpdateWeatherInformation;
                // The hidden rich text box holds this area's text, which the font buttons edit.
                this.weather.RtfObj.Editor = this.richTextBox1;
                this.UpdateObjParamToControls();

                this.comboBoxExEffectSpeed.SelectedIndex = (this.weather.Effect.speed == 0 ? 0 : this.weather.Effect.speed - 1);
                this.comboBoxExEffectStay.SelectedItem = this.weather.Effect.stayTime.ToString();
                //border
                BorderEventHelper.UpdateUI(this.GetBorderCtrls(), weather.BorderEnableFlag, weather.CurrentColor,
                                           weather.BorderColor, weather.BorderIndex, weather.BorderBmp, 
                                           weather.BorderEffect, weather.BorderSpeed);

                #region 内容
                //显示，字体默认选择第一项
                if (!String.IsNullOrEmpty(this.weather.FontName))
                {
                    this.comboBoxExFont.SelectedItem = this.weather.FontName;
                }
                else
                {
                    this.weather.FontName = this.comboBoxExFont.SelectedItem.ToString();
                }
                if (!String.IsNullOrEmpty(this.weather.FontSize))
                {
                    this.comboBoxFontSize.SelectedItem = this.weather.FontSize;
                }
                else
                {
                    this.weather.FontSize = this.comboBoxFontSize.SelectedItem.ToString();
                }
                this.colorButtonText.Color = this.weather.ForeColor;

                this.checkBoxManual.Checked = weather.AutoOrManual;
                if (this.checkBoxManual.Checked)
                {
                    this.textBoxCity.Text = this.weather.WeatherData.City;
                    this.textBoxWeather.Text = this.weather.WeatherData.Weather;
                    this.textBoxTemperature.Text = this.weather.WeatherData.Temperature;
                    this.textBoxWind.Text = this.weather.WeatherData.Wind;
                    this.textBoxReport.Text = this.weather.WeatherData.Report;
                    this.textBoxIndex.Text = this.weather.WeatherData.Index;
                    this.textBoxNextDay.Text = this.weather.WeatherData.NextDay;
                    this.textBoxThirdDay.Text = this.weather.WeatherData.ThirdDay;
                    this.WeatherInfomationChanged(null, null);
                }

                if (!String.IsNullOrEmpty(this.weather.Province))
                {
                    this.comboBoxProvince.SelectedItem = this.weather.Province;
                    this.UpdateCityComboBox(WeatherFormatHelper.GetCitysFromProvince(this.comboBoxProvince.SelectedItem.ToString()));
                    if (!String.IsNullOrEmpty(this.weather.City))
                    {
                        
                        this.comboBoxCity.SelectedItem = this.weather.City;
                    }
                    else
                    {
                        this.weather.City = this.comboBoxCity.SelectedItem.ToString();
                    }
             
                }
                else
                {
                    this.weather.Province = this.comboBoxProvince.SelectedItem.ToString();
                    this.UpdateCityComboBox(WeatherFormatHelper.GetCitysFromProvince(this.comboBoxProvince.SelectedItem.ToString()));
                    this.weather.City = this.comboBoxCity.SelectedItem.ToString();
                }

                this.radioButtonSingleLine.Checked = weather.SingleOrMultiLine;
                this.radioButtonMultiLine.Checked = !this.radioButtonSingleLine.Checked;

                this.comboBoxDays.SelectedIndex = weather.TodayOrFuture ? 0:1;

                this.toolStripButtonLeft.Checked = weather.AlignStyle == AlignMode.Left;
                this.toolStripButtonCenter.Checked = weather.AlignStyle == AlignMode.Center;
                this.toolStripButtonRight.Checked = weather.AlignStyle == AlignMode.Right;

                this.toolStripButtonBold.Checked = (weather.IsBold);
                this.toolStripButtonItalic.Checked = (weather.IsItatlic);
                this.toolStripButtonUnderline.Checked = (weather.IsUnderline);
                this.toolStripButtonVFont.Checked = (weather.IsVfont);

                this.checkBoxCity.Checked = weather.CheckBoxCityChecked; 
                this.checkBoxWeather.Checked = weather.CheckBoxWeatherChecked;
                this.checkBoxTemperature.Checked = weather.CheckBoxTemperatureChecked;
                this.checkBoxWind.Checked = weather.CheckBoxWindChecked;
                this.checkBoxReport.Checked = weather.CheckBoxReportChecked;
                this.checkBoxIndex.Checked = weather.CheckBoxIndexChecked;
                this.checkBoxNextDay.Checked = weather.CheckBoxNextDayChecked;
                this.checkBoxThirdDay.Checked = weather.CheckBoxThirdDayChecked;

                #endregion
            }
            //恢复控件值更改的事件触发
            if (disabled)
            {
                this.eventSwitchex.Enable();
            }
            this.CityChanged(null, null);
        }

        public void UpdateWeatherPosAndSizeToTextBox(int x, int y, int width, int height)
        {
            this.numericUpDownX.Text = x.ToString();
            this.numericUpDownY.Text = y.ToString();
            this.numericUpDownWidth.Text = width.ToString();
            this.numericUpDownHeight.Text = height.ToString();
        }
        #endregion

        #region 改变颜色类型
        /// <summary>
        /// 改变颜色的UI
        /// </summary>
        public void ChangeColor()
        {
            if (this.weather != null)
            {
                MainTools.SetColorMode(this.colorButtonText, this.weather.CurrentColor,
                    BITools.HasGrayLevel(this.weather.GrayLevel), false);
            }
        }
        #endregion
        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegisterEvents()
        {
            #region 位置和大小
            this.numericUpDownX.TextChanged += new EventHandler(XTextChanged);
            this.numericUpDownY.TextChanged += new EventHandler(YTextChanged);
            this.numericUpDownWidth.TextChanged += new EventHandler(WidthTextChanged);
            this.numericUpDownHeight.TextChanged += new EventHandler(HeightTextChanged);
            #endregion

            #region 添加到内容工具条
            this.toolStripButtonLeft.Click += new EventHandler(AlignButtonClick);
            this.toolStripButtonCenter.Click += new EventHandler(AlignButtonClick);
            this.toolStripButtonRight.Click += new EventHandler(AlignButtonClick);
            this.toolStripButtonBold.Click += new EventHandler(FontStyleChanged);
            this.toolStripButtonItalic.Click += new EventHandler(FontStyleChanged);
            this.toolStripButtonUnderline.Click += new EventHandler(FontStyleChanged);
            this.toolStripButtonVFont.Click+=new EventHandler(RtfVFontClick);
            this.comboBoxExFont.SelectedIndexChanged += new EventHandler(RtfFontChanged);
            this.comboBoxFontSize.SelectedIndexChanged += new EventHandler(RtfSizeChanged);
            this.colorButtonText.Changed += new EventHandler(TextColorChanged);
            #endregion

            #region 效果
            this.comboBoxExEffect.SelectedIndexChanged += new EventHandler(EffectSelectedIndexChanged);
            this.comboBoxExEffectSpeed.SelectedIndexChanged += new EventHandler(SpeedChanged);
            this.comboBoxExEffectStay.SelectedIndexChanged += new EventHandler(StayChanged);
            #endregion

            #region 边框
            this.chkBoxXEnabled.CheckedChanged += new EventHandler(chkBoxXEnabled_CheckedChanged);
                        this.bmpComboBoxSingleColor.SelectedIndexChanged += new EventHandler(BorderBmpChanged);
            this.bmpComboBoxDoubleColor.SelectedIndexChanged += new EventHandler(BorderBmpChanged);
            this.bmpComboBoxFullColor.SelectedIndexChanged += new EventHandler(BorderBmpChanged);

            this.checkBoxXSingleColor.CheckedChanged += new EventHandler(BorderColorChanged);
            this.checkBoxXDoubleColor.CheckedChanged += new EventHandler(BorderColorChanged);
            this.checkBoxXFullColor.CheckedChanged += new EventHandler(BorderColorChanged);

            this.comboBoxExBorderPlayType.SelectedIndexChanged += new EventHandler(BorderPlayTypeOrSpeedChanged);
            this.comboBoxExBorderSpeed.SelectedIndexChanged += new EventHandler(BorderPlayTypeOrSpeedChanged);
            #endregion

            #region 气象台相关
            this.comboBoxDays.SelectedIndexChanged += new EventHandler(DaysPrecdictChanged);
            this.radioButtonSingleLine.CheckedChanged += new EventHandler(WeatherInfomationChanged);
            this.radioButtonMultiLine.CheckedChanged += new EventHandler(WeatherInfomationChanged);
            this.checkBoxManual.CheckedChanged += new EventHandler(AutoOrManualChanged);
            this.comboBoxProvince.SelectedIndexChanged += new EventHandler(ProvinceChanged);
            this.comboBoxCity.SelectedIndexChanged += new EventHandler(CityChanged);
            this.checkBoxCity.CheckedChanged += new EventHandler(WeatherInfomationChanged);
            this.textBoxCity.TextChanged += new EventHandler(WeatherInfomationChanged);
            this.checkBoxWeather.CheckedChanged += new EventHandler(WeatherInfomationChanged);
            this.textBoxWeather.TextChanged += new EventHandler(WeatherInfomationChanged);
            this.checkBoxTemperature.CheckedChanged += new EventHandler(WeatherInfomationChanged);
            this.textBoxTemperature.TextChanged += new EventHandler(WeatherInfomationChanged);
            this.checkBoxWind.CheckedChanged += new EventHandler(WeatherInfomationChanged);
            this.textBoxWind.TextChanged += new EventHandler(WeatherInfomationChanged);
            this.checkBoxReport.CheckedChanged += new EventHandler(WeatherInfomationChanged);
            this.textBoxReport.TextChanged += new EventHandler(WeatherInfomationChanged);
            this.checkBoxNextDay.CheckedChanged += new EventHandler(WeatherInfomationChanged);
            this.textBoxNextDay.TextChanged += new EventHandler(WeatherInfomationChanged);
            this.checkBoxThirdDay.CheckedChanged += new EventHandler(WeatherInfomationChanged);
            this.textBoxThirdDay.TextChanged += new EventHandler(WeatherInfomationChanged);
            this.checkBoxIndex.CheckedChanged += new EventHandler(WeatherInfomationChanged);
            this.textBoxIndex.TextChanged += new EventHandler(WeatherInfomationChanged);
            #endregion
        }
        /// <summary>
        /// 未来几日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DaysPrecdictChanged(object sender, EventArgs e)
        {
            if (this.weather != null)
            {
                this.weather.TodayOrFuture = this.comboBoxDays.SelectedIndex == 0;
            }
            if (this.comboBoxDays.SelectedIndex == 0)
            {
                this.checkBoxNextDay.Enabled = false;
                this.checkBoxNextDay.Checked = false;
                this.checkBoxThirdDay.Enabled = false;
                this.checkBoxThirdDay.Checked = false;
            }
            else
            {
                this.checkBoxNextDay.Enabled = true;
                this.checkBoxNextDay.Checked = true;
                this.checkBoxThirdDay.Enabled = true;
                this.checkBoxThirdDay.Checked = true;
            }
        }
        /// <summary>
        /// 手动或者自动
        /// </summary>
        void AutoOrManualChanged(object sender, EventArgs e)
        {
            if (this.weather != null)
            {
                this.weather.AutoOrManual = checkBoxManual.Checked;
            }

            this.textBoxCity.ReadOnly = !this.checkBoxManual.Checked;
            this.textBoxWeather.ReadOnly = !this.checkBoxManual.Checked;
            this.textBoxTemperature.ReadOnly = !this.checkBoxManual.Checked;
            this.textBoxWind.ReadOnly = !this.checkBoxManual.Checked;
            this.textBoxReport.ReadOnly = !this.checkBoxManual.Checked;
            this.textBoxIndex.ReadOnly = !this.checkBoxManual.Checked;
            this.textBoxNextDay.ReadOnly = !this.checkBoxManual.Checked;
            this.textBoxThirdDay.ReadOnly = !this.checkBoxManual.Checked;
            this.comboBoxProvince.Enabled = !this.checkBoxManual.Checked;
            this.comboBoxCity.Enabled = !this.checkBoxManual.Checked;
       }
        #region 初始化
        void ProvinceChanged(object sender, EventArgs e)
        {
            //UI更新
            if (this.eventSwitchex.Enabled)
            {
                this.UpdateCityComboBox(WeatherFormatHelper.GetCitysFromProvince(this.comboBoxProvince.SelectedItem.ToString()));

                if (this.weather != null)
                {
                    this.weather.Province = this.comboBoxProvince.SelectedItem.ToString();
                }
            }

        }
        void UpdateCityComboBox(string[] citys)
        {
            if (citys != null)
            {
                this.comboBoxCity.Items.Clear();
                foreach (var item in citys)
                {
                    this.comboBoxCity.Items.Add(item);
                }
            }
            if (this.comboBoxCity.Items.Count > 0)
            {
                this.comboBoxCity.SelectedIndex = 0;
            }
        }
        void CityChanged(object sender, EventArgs e)
        {
            if (this.comboBoxCity.Items.Count > 0)
            {
                if (this.comboBoxCity.SelectedItem != null)
                {
                    if (this.weather != null)
                    {
                        this.weather.City = this.comboBoxCity.SelectedItem.ToString();
                    }
                }
            }
        }
        #endregion
        #region 更新气象台信息到主界面
        /// <summary>
        /// 更新气象台数据
        /// </summary>
        private void UpdateWeatherInformation(string[] webxmlWeathers)
        {
            if (webxmlWeathers != null)
            {
                if (webxmlWeathers.Length > 20)
                {
                    this.Invoke(new LEDCommon.Action(() =>
                    {
                        if (this.checkBoxManual.Checked == false)
                        {
                            //控件值更改的事件不触发
                            var disabled = this.eventSwitchex.TryDisable();
                            this.textBoxCity.Text = webxmlWeathers[1];
                            this.textBoxWeather.Text = webxmlWeathers[6];
                            this.textBoxTemperature.Text = webxmlWeathers[5];
                            this.textBoxWind.Text = webxmlWeathers[7];
                            this.textBoxReport.Text = webxmlWeathers[10];
                            this.textBoxIndex.Text = webxmlWeathers[11];
                            this.textBoxNextDay.Text = webxmlWeathers[13] + ";" + webxmlWeathers[12];
                            this.textBoxThirdDay.Text = webxmlWeathers[18] + ";" + webxmlWeathers[17];

                            //恢复控件值更改的事件触发
                            if (disabled)
                            {
                                this.eventSwitchex.Enable();
                            }
                            this.WeatherInfomationChanged(null, null);
                        }
                    }));
                }
            }
        }
        /// <summary>
        /// 复制天气
        /// </summary>
        void CloneWeatherInformation()
        {
            this.weather.WeatherData.City = this.textBoxCity.Text;
            this.weather.WeatherData.Weather = this.textBoxWeather.Text;
            this.weather.WeatherData.Temperature = this.textBoxTemperature.Text;
            this.weather.WeatherData.Wind = this.textBoxWind.Text;
            this.weather.WeatherData.Report = this.textBoxReport.Text;
            this.weather.WeatherData.Index = this.textBoxIndex.Text;
            this.weather.WeatherData.NextDay = this.textBoxNextDay.Text;
            this.weather.WeatherData.ThirdDay = this.textBoxThirdDay.Text;
        } 
        #endregion
        #region TIP
        void InitToolTip()
        {
            toolTip1.SetToolTip(this.comboBoxExFont, "Font");
            toolTip1.SetToolTip(this.comboBoxFontSize, "Size");
            toolTip1.SetToolTip(this.colorButtonText, this.colorButtonText.Text);
        }
        #endregion
        void InitTextBoxAdvice()
        {
            this.textBoxAdvice.ReadOnly = true;
            this.textBoxAdvice.Text = Tools.GetMsgFunc("WeatherAdvice");
        }
        void InitCheckBox()
        {
            this.checkBoxCity.Checked = true;
            this.checkBoxWeather.Checked = true;
            this.checkBoxTemperature.Checked = true;
            this.checkBoxWind.Checked = true;
            this.checkBoxReport.Checked = true;
            this.checkBoxIndex.Checked = true;
            this.checkBoxNextDay.Checked = false;
            this.checkBoxThirdDay.Checked = false;
        }
        /// <summary>
        /// 垂直字体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RtfVFontClick(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                var disable = this.eventSwitchex.TryDisable();
                var fontName = this.comboBoxExFont.Text;
                var button = sender as ToolStripButton;
                var clicked = button != null && button.Checked;

                if (this.weather != null)
                {
                    this.weather.IsVfont = clicked;
                }

                if (clicked)//合法的垂直字体，上下颠倒并且插入@
                {
                    if (!fontName.StartsWith("@"))
                    {
                        fontName = "@" + fontName;
                    }
                }
                else
                {
                    fontName = fontName.Replace("@", "");
                }
                this.richTextBox1.SelectAll();
                RtfEventHelper.ChangeVFont(fontName, clicked,this.richTextBox1);
                this.OnRtfAttributeChange();
                this.FontToUI();
                //恢复控件值更改的事件触发
                if (disable)
                {
                    this.eventSwitchex.Enable();
                }
            }
        }
        private void FontStyleChanged(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                FontStyle fs = FontStyle.Regular;

                if (this.toolStripButtonBold.Checked)
                {
                    fs |= FontStyle.Bold;
                }
                if (this.toolStripButtonItalic.Checked)
                {
                    fs |= FontStyle.Italic;
                }
                if (this.toolStripButtonUnderline.Checked)
                {
                    fs |= FontStyle.Underline;
                }

                if (this.weather != null)
                {
                    this.weather.IsBold = this.toolStripButtonBold.Checked;
                    this.weather.IsItatlic = this.toolStripButtonItalic.Checked;
                    this.weather.IsUnderline = this.toolStripButtonUnderline.Checked;
                }

                this.richTextBox1.SelectAll();
                RtfEventHelper.ChangeFontStyle(fs,this.richTextBox1);
                this.OnRtfAttributeChange();
            }
        }

        #region 边框

        private void BorderPlayTypeOrSpeedChanged(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                this.UpdateBorderUIParam();
            }
        }
        private void BorderColorChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                BorderEventHelper.ColorChanged(this.GetBorderCtrls());
                this.UpdateBorderUIParam();
                this.ReParseBecauseBorder();
            }
        }
        private void UpdateBorderUIParam()
        {
            bool enabled;
            ScreenColorType color;
            int index;
            Bitmap bmp;
            int effect;
            int speed;
            BorderEventHelper.GetUIParam(this.GetBorderCtrls(), out enabled, out color, out index, out bmp, out effect, out speed);
            if (this.weather != null)
            {
                this.weather.BorderEnableFlag = enabled;
                this.weather.BorderColor = color;
                this.weather.BorderIndex = index;
                this.weather.BorderEffect = effect;
                this.weather.BorderSpeed = speed;
                this.weather.BorderBmp = bmp;
            }
        }
        private void ReParseBecauseBorder()
        {
            if (this.weather != null)
            {
                PartitionBackgroundWorker.AddParseListItem(this.weather);
            }
        }

        private void BorderBmpChanged(object sender, EventArgs e)
        {
            if (eventSwitchex.Enabled)
            {
                UpdateBorderUIParam();

                ReParseBecauseBorder();
            }
        }
        #endregion
        private void WeatherInfomationChanged(object sender, EventArgs e)
        {
            if (this.weather != null && this.eventSwitchex.Enabled)
            {
                this.weather.SingleOrMultiLine = radioButtonSingleLine.Checked;
                this.weather.CheckBoxCityChecked = this.checkBoxCity.Checked; 
                this.weather.CheckBoxWeatherChecked = this.checkBoxWeather.Checked;
                this.weather.CheckBoxTemperatureChecked = this.checkBoxTemperature.Checked;
                this.weather.CheckBoxWindChecked = this.checkBoxWind.Checked;
                this.weather.CheckBoxReportChecked = this.checkBoxReport.Checked;
                this.weather.CheckBoxIndexChecked = this.checkBoxIndex.Checked;
                this.weather.CheckBoxNextDayChecked = this.checkBoxNextDay.Checked;
                this.weather.CheckBoxThirdDayChecked = this.checkBoxThirdDay.Checked;
                this.CloneWeatherInformation();
            }

            if (this.eventSwitchex.Enabled)
            {
                StringBuilder str = new StringBuilder();
                String strCRLF;
                if (this.radioButtonSingleLine.Checked)
                {
                    strCRLF = ";";
                }
                else
                {
                    strCRLF = Environment.NewLine;
                }
                if (this.checkBoxCity.Checked && !String.IsNullOrEmpty(textBoxCity.Text))
                {
                    str.Append(textBoxCity.Text + strCRLF);
                }
                if (this.checkBoxWeather.Checked && !String.IsNullOrEmpty(this.textBoxWeather.Text))
                {
                    str.Append(this.textBoxWeather.Text + strCRLF);
                }
                if (this.checkBoxTemperature.Checked && !String.IsNullOrEmpty(this.textBoxTemperature.Text))
                {
                    str.Append(this.textBoxTemperature.Text + strCRLF);
                }
                if (this.checkBoxWind.Checked && !String.IsNullOrEmpty(this.textBoxWind.Text))
                {
                    str.Append(this.textBoxWind.Text + strCRLF);
                }
                if (this.checkBoxReport.Checked && !String.IsNullOrEmpty(this.textBoxReport.Text))
                {
                    str.Append(this.textBoxReport.Text + strCRLF);
                }
                if (this.checkBoxIndex.Checked && !String.IsNullOrEmpty(this.textBoxIndex.Text))
                {
                    str.Append(this.textBoxIndex.Text + strCRLF);
                }
                if (this.checkBoxNextDay.Checked && !String.IsNullOrEmpty(this.textBoxNextDay.Text))
                {
                    str.Append(this.textBoxNextDay.Text + strCRLF);
                }
                if (this.checkBoxThirdDay.Checked && !String.IsNullOrEmpty(this.textBoxThirdDay.Text))
                {
                    str.Append(this.textBoxThirdDay.Text + strCRLF);
                }

                String strVal;
                strVal = str.ToString();
                if (this.textBoxWeather.Text.Contains("webxml"))
                {
                    this.textBoxWeather.Text = Tools.GetMsgFunc("WeatherManualMode");
                    strVal = this.textBoxWeather.Text;
                }
                // The new text keeps the font and colour of the area's text, those of its first
                // character as the caret after it reads them (Mono reads a whole selection's from
                // before its start, and none from a selection past the end of an empty box).
                this.richTextBox1.Select(1, 0);
                Font font = this.richTextBox1.SelectionFont;
                Color color = this.richTextBox1.SelectionColor;
                if (!string.IsNullOrEmpty(strVal))
                {
                    this.richTextBox1.Text = strVal;
                }
                else
                {
                    this.richTextBox1.Text = "Weather...";
                }
                this.richTextBox1.SelectAll();
                this.richTextBox1.SelectionColor = color;
                this.richTextBox1.SelectionFont = font;
                this.OnRtfAttributeChange();
            }
        }
        #region 控件创建和初始化
        internal BorderControls GetBorderCtrls()
        {
            BorderControls ctrls;
            ctrls.chkEnabled = this.chkBoxXEnabled;
            ctrls.chkSingleColor = this.checkBoxXSingleColor;
            ctrls.chkDoubleColor = this.checkBoxXDoubleColor;
            ctrls.chkTripleColor = this.checkBoxXFullColor;
            ctrls.cboSingleColor = this.bmpComboBoxSingleColor;
            ctrls.cboDoubleColor = this.bmpComboBoxDoubleColor;
            ctrls.cboTripleColor = this.bmpComboBoxFullColor;
            ctrls.cboPlayType = this.comboBoxExBorderPlayType;
            ctrls.cboPlaySpeed = this.comboBoxExBorderSpeed;
            return ctrls;
        }
       
        #region 特效设置改变
        private void chkBoxXEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                if (this.weather != null)
                {
                    BorderEventHelper.EnableChanged(this.weather.CurrentColor, this.GetBorderCtrls(), this.weather.BorderObj);
                }
                this.UpdateBorderUIParam();
                this.ReParseBecauseBorder();
            }

        }
        private void comboBoxExClearType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                if (this.weather != null)
                {
                    var attr = this.weather.Effect;
                    attr.exitType = 0;
                    this.weather.Effect = attr;
                    this.weather.Parse(false);
                }
            }
        }
        private void StayChanged(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                if (this.weather != null)
                {
                    var attr = this.weather.Effect;
                    try
                    {
                        attr.stayTime = byte.Parse(this.comboBoxExEffectStay.Text);
                    }
                    catch
                    {
                        attr.stayTime = 0;
                    }
                    this.weather.Effect = attr;
                    this.weather.Parse(false);
                }
            }
        }
        private void SpeedChanged(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                if (this.weather != null)
                {
                    var attr = this.weather.Effect;
                    attr.speed = (byte)(this.comboBoxExEffectSpeed.SelectedIndex + 1);
                    this.weather.Effect = attr;
                    this.weather.Parse(false);
                }
            }
        }
        #endregion
        #region RichTextBox控件事件
        private int GetRtfBoxInputWidth(Effect effect)
        {
            switch (effect)
            {
                case Effect.AddressDisplay:
                case Effect.ManualMove:
                    return 0;
                default:
                    return this.weather != null ? this.weather.RectWithoutBorder.Width : 0;
            }
        }
        private void EffectSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                var disable = this.eventSwitchex.TryDisable();
                if (this.weather != null)
                {
                    var attr = this.weather.Effect;
                    attr.effect = (byte)EffectEventHelper.GetEffectCboCodeByText(this.comboBoxExEffect.Text);
                    attr.exitType = 0;
                    this.weather.Effect = attr;
                    this.richTextBox1.RightMargin = GetRtfBoxInputWidth((Effect)attr.effect);
                    this.OnRtfAttributeChange();
                }

                if (disable)
                {
                    this.eventSwitchex.Enable();
                }
            }
        }
        private void TextColorChanged(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                this.richTextBox1.SelectAll();

                if (this.weather != null)
                {
                    this.weather.ForeColor = this.colorButtonText.Color;
                }

                RtfEventHelper.ChangeFontColor(this.colorButtonText.Color, this.richTextBox1);
                this.OnRtfAttributeChange();
            }
        }

        private void RtfSizeChanged(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                int size;
                if (int.TryParse(this.comboBoxFontSize.Text, out size))
                {
                    var disable = eventSwitchex.TryDisable();
                    this.richTextBox1.SelectAll();

                    if (this.weather != null)
                    {
                        this.weather.FontSize = this.comboBoxFontSize.Text;
                    }

                    RtfEventHelper.ChangeFontSize(size, this.richTextBox1);

                    if (disable)
                    {
                        this.eventSwitchex.Enable();
                    }
                    this.OnRtfAttributeChange();
                }
            }
        }

        private void RtfFontChanged(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                var disable = this.eventSwitchex.TryDisable();
                this.richTextBox1.SelectAll();

                if (this.weather != null)
                {
                    this.weather.FontName = this.comboBoxExFont.Text;
                }

                if (this.comboBoxExFont.Text.StartsWith("@"))
                {
                    RtfEventHelper.ChangeVFont(this.comboBoxExFont.Text,true, this.richTextBox1);
                }
                else
                {
                    RtfEventHelper.ChangeFontName(this.comboBoxExFont.Text,  this.richTextBox1);
                }
                this.OnRtfAttributeChange();

                if (disable)
                {
                    this.eventSwitchex.Enable();
                }
            }
        }

        private void AlignButtonClick(object sender, EventArgs e)
        {
            if (this.eventSwitchex.Enabled)
            {
                AlignHelper.LineMode(sender, this.toolStripButtonLeft, this.toolStripButtonCenter, this.toolStripButtonRight, this.richTextBox1);

                if (this.weather != null)
                {
                    if (this.toolStripButtonLeft.Checked)
                    {
                        this.weather.AlignStyle = AlignMode.Left;
                    }
                    else if (this.toolStripButtonCenter.Checked)
                    {
                        this.weather.AlignStyle = AlignMode.Center;
                    }
                    else if (this.toolStripButtonRight.Checked)
                    {
                        this.weather.AlignStyle = AlignMode.Right;
                    }
                }
                this.OnRtfAttributeChange();
            }
        }
        #endregion

        public void InitCtrols()
        {
            Tools.InitFontComboBox(this.comboBoxExFont);

            this.InitSizeAndPos();
            this.InitCheckBox();
            this.AutoOrManualChanged(null,null);

            ComboBoxItemsHelper.Load("BorderPlayType",this.comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed",this.CboBorderPlaySpeed);

            Tools.InitFontSizeComboBox(this.comboBoxFontSize);
            Tools.InitStayCboBox(this.comboBoxExEffectStay);

            WeatherFormatHelper.InitWeatherSoure(this.comboBoxSource);
            WeatherFormatHelper.InitPredictDays(this.comboBoxDays);
            WeatherFormatHelper.InitProvinceComboBox(this.comboBoxProvince);

            this.UpdateCityComboBox(WeatherFormatHelper.GetCitysFromProvince(this.comboBoxProvince.SelectedItem.ToString()));
            
            BorderCboBoxHelper.LoadBorders(PathManager.RBorderDir, this.bmpComboBoxSingleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBorderDir, this.bmpComboBoxDoubleColor);
            BorderCboBoxHelper.LoadBorders(PathManager.RGBBorderDir, this.bmpComboBoxFullColor);

            //注册事件
            this.RegisterEvents();
            this.InitToolTip();
            this.InitTextBoxAdvice();
        }
        #region 语言和公用

        public void ChangeLanguage()
        {
            bool disabled = this.eventSwitchex.TryDisable();
            ComboBoxItemsHelper.Load("BorderPlayType",this.comboBoxExBorderPlayType);
            SpeedHelper.LoadSpeed("BorderSpeed", this.CboBorderPlaySpeed);
            EffectEventHelper.LoadEffects();
            SpeedHelper.LoadSpeed("EffectSpeed", this.comboBoxExEffectSpeed);

            if (disabled)
            {
                this.eventSwitchex.Enable();
            }
        }

        public void UpdateObjParamToControls()
        {
            if (this.weather != null)
            {
                this.weather.UpdatePosAndSizeToTextBox();
                this.weather.RtfObj.LoadFile();
                if (this.richTextBox1.Text == "")
                {
                    this.richTextBox1.SelectionColor = Color.Red;
                }
            }
        }

        #endregion
        private void InitSizeAndPos()
        {
            this.numericUpDownX.Maximum = Int32.MaxValue;
            this.numericUpDownY.Maximum = Int32.MaxValue;
            this.numericUpDownWidth.Maximum = Int32.MaxValue;
            this.numericUpDownHeight.Maximum = Int32.MaxValue;
        }

        #region 私有方法
        /// <summary>
        /// 当富文本发生字体改变时，及时更新到对象，并且触发重新分析序列
        /// </summary>
        private void OnRtfAttributeChange()
        {
            if (this.weather != null)
            {
                for (int tries = 1; ; tries++)
                {
                    try
                    {
                        this.richTextBox1.SaveFile(this.weather.RtfObj.Path);
                        break;
                    }
                    catch (IOException) when (tries < 50)
                    {
                        // The area's parse may be reading the file; a path that stays unwritable
                        // throws once the tries are spent.
                        Thread.Sleep(20);
                    }
                }
                PartitionBackgroundWorker.AddParseListItem(this.weather);
            }
        }
        /// <summary>
        /// 当改变字体样式，字体类型，颜色类型的时候更改界面上的相应控件
        /// </summary>
        private void FontToUI()
        {
            if (this.richTextBox1.SelectionFont != null)
            {
                this.comboBoxExFont.SelectedItem = Tools.GetOrginFontName(this.richTextBox1.SelectionFont);
            }
        }

        private void XTextChanged(object sender, EventArgs e)
        {
            if (this.weather != null && this.eventSwitchex.Enabled)
            {
                try
                {
                    var program = (LEDProgram)this.weather.Node.Parent.Tag;
                    MainTools.PartitionXTextChanged(this.weather.DisplayCtrl, program, this.numericUpDownX);
                    this.weather.UpdateRect();
                }
                catch
                {
                }
            }
        }

        private void YTextChanged(object sender, EventArgs e)
        {
            if (this.weather != null && this.eventSwitchex.Enabled)
            {
                try
                {
                    var program = (LEDProgram)this.weather.Node.Parent.Tag;
                    MainTools.PartitionYTextChanged(this.weather.DisplayCtrl, program, this.numericUpDownY);
                    this.weather.UpdateRect();
                }
                catch
                {
                }
            }
        }

        private void WidthTextChanged(object sender, EventArgs e)
        {
            if (this.weather != null && this.eventSwitchex.Enabled)
            {
                try
                {
                    var program = (LEDProgram)this.weather.Node.Parent.Tag;
                    MainTools.PartitionWidthTextChanged(this.weather.DisplayCtrl, program, this.numericUpDownWidth, (int)this.numericUpDownX.Value);
                    PartitionBackgroundWorker.AddParseListItem(this.weather);
                }
                catch
                {
                }
            }
        }

        private void HeightTextChanged(object sender, EventArgs e)
        {
            if (this.weather != null && this.eventSwitchex.Enabled)
            {
                try
                {
                    var program = (LEDProgram)this.weather.Node.Parent.Tag;
                    MainTools.PartitionHeightTextChanged(this.weather.DisplayCtrl, program, this.numericUpDownHeight, (int)this.numericUpDownY.Value);
                    PartitionBackgroundWorker.AddParseListItem(this.weather);
                }
                catch
                {
                }
            }
        }

        #endregion
        #region 属性
        public ComboBox CboFont
        {
            get { return this.comboBoxExFont; }
        }
        public BmpComboBox CboSingleColor
        {
            get { return this.bmpComboBoxSingleColor; }
        }
        public BmpComboBox CboDoubleColor
        {
            get { return this.bmpComboBoxDoubleColor; }
        }
        public BmpComboBox CboFullColor
        {
            get { return this.bmpComboBoxFullColor; }
        }
        public ComboBox CboBorderPlayType
        {
            get { return this.comboBoxExBorderPlayType; }
        }
        public ComboBox CboBorderPlaySpeed
        {
            get { return this.comboBoxExBorderSpeed; }
        }
        public ComboBox CboEffect
        {
            get { return this.comboBoxExEffect; }
        }
        public ComboBox CboEffectSpeed
        {
            get { return this.comboBoxExEffectSpeed; }
        }

        #endregion
        public Control[] GetBorderCtrlsOrgin()
        {
            return new Control[] 
            {
                this.chkBoxXEnabled,
                this.checkBoxXSingleColor,
                this.checkBoxXDoubleColor,
                this.checkBoxXFullColor,
                this.bmpComboBoxSingleColor,
                this.bmpComboBoxDoubleColor,
                this.bmpComboBoxFullColor,
                this.comboBoxExBorderPlayType,
                this.comboBoxExBorderSpeed
            };
        }
        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.bmpComboBoxFullColor = new LEDEntity.BmpComboBox();
            this.bmpComboBoxDoubleColor = new LEDEntity.BmpComboBox();
            this.bmpComboBoxSingleColor = new LEDEntity.BmpComboBox();
            this.labelX12 = new System.Windows.Forms.Label();
            this.comboBoxExBorderSpeed = new System.Windows.Forms.ComboBox();
            this.checkBoxXFullColor = new System.Windows.Forms.RadioButton();
            this.comboBoxExBorderPlayType = new System.Windows.Forms.ComboBox();
            this.checkBoxXSingleColor = new System.Windows.Forms.RadioButton();
            this.labelX11 = new System.Windows.Forms.Label();
            this.checkBoxXDoubleColor = new System.Windows.Forms.RadioButton();
            this.chkBoxXEnabled = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelX7 = new System.Windows.Forms.Label();
            this.labelX9 = new System.Windows.Forms.Label();
            this.labelX8 = new System.Windows.Forms.Label();
            this.comboBoxExEffectSpeed = new System.Windows.Forms.ComboBox();
            this.comboBoxExEffect = new System.Windows.Forms.ComboBox();
            this.comboBoxExEffectStay = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxAdvice = new System.Windows.Forms.TextBox();
            this.textBoxReport = new System.Windows.Forms.TextBox();
            this.checkBoxReport = new System.Windows.Forms.CheckBox();
            this.textBoxWind = new System.Windows.Forms.TextBox();
            this.checkBoxWind = new System.Windows.Forms.CheckBox();
            this.textBoxTemperature = new System.Windows.Forms.TextBox();
            this.checkBoxTemperature = new System.Windows.Forms.CheckBox();
            this.textBoxWeather = new System.Windows.Forms.TextBox();
            this.checkBoxWeather = new System.Windows.Forms.CheckBox();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.checkBoxCity = new System.Windows.Forms.CheckBox();
            this.textBoxIndex = new System.Windows.Forms.TextBox();
            this.checkBoxIndex = new System.Windows.Forms.CheckBox();
            this.textBoxThirdDay = new System.Windows.Forms.TextBox();
            this.checkBoxThirdDay = new System.Windows.Forms.CheckBox();
            this.textBoxNextDay = new System.Windows.Forms.TextBox();
            this.checkBoxNextDay = new System.Windows.Forms.CheckBox();
            this.comboBoxDays = new System.Windows.Forms.ComboBox();
            this.comboBoxSource = new System.Windows.Forms.ComboBox();
            this.comboBoxCity = new System.Windows.Forms.ComboBox();
            this.checkBoxManual = new System.Windows.Forms.CheckBox();
            this.comboBoxProvince = new System.Windows.Forms.ComboBox();
            this.radioButtonMultiLine = new System.Windows.Forms.RadioButton();
            this.radioButtonSingleLine = new System.Windows.Forms.RadioButton();
            this.labelCity = new System.Windows.Forms.Label();
            this.comboBoxExFont = new System.Windows.Forms.ComboBox();
            this.labelProvince = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBold = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonItalic = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonVFont = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.colorButtonText = new ColorButton();
            this.labelDays = new System.Windows.Forms.Label();
            this.comboBoxFontSize = new System.Windows.Forms.ComboBox();
            this.labelSource = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
            this.labelX4 = new System.Windows.Forms.Label();
            this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.labelX3 = new System.Windows.Forms.Label();
            this.numericUpDownY = new System.Windows.Forms.NumericUpDown();
            this.labelX2 = new System.Windows.Forms.Label();
            this.numericUpDownX = new System.Windows.Forms.NumericUpDown();
            this.labelX1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelEx1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.groupBox4);
            this.panelEx1.Controls.Add(this.groupBox3);
            this.panelEx1.Controls.Add(this.groupBox2);
            this.panelEx1.Controls.Add(this.groupBox1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1170, 236);
            this.panelEx1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.bmpComboBoxFullColor);
            this.groupBox4.Controls.Add(this.bmpComboBoxDoubleColor);
            this.groupBox4.Controls.Add(this.bmpComboBoxSingleColor);
            this.groupBox4.Controls.Add(this.labelX12);
            this.groupBox4.Controls.Add(this.comboBoxExBorderSpeed);
            this.groupBox4.Controls.Add(this.checkBoxXFullColor);
            this.groupBox4.Controls.Add(this.comboBoxExBorderPlayType);
            this.groupBox4.Controls.Add(this.checkBoxXSingleColor);
            this.groupBox4.Controls.Add(this.labelX11);
            this.groupBox4.Controls.Add(this.checkBoxXDoubleColor);
            this.groupBox4.Controls.Add(this.chkBoxXEnabled);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox4.Location = new System.Drawing.Point(983, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(163, 236);
            this.groupBox4.TabIndex = 303;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Border";
            // 
            // bmpComboBoxFullColor
            // 
            this.bmpComboBoxFullColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxFullColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxFullColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxFullColor.FormattingEnabled = true;
            this.bmpComboBoxFullColor.Location = new System.Drawing.Point(60, 119);
            this.bmpComboBoxFullColor.Name = "bmpComboBoxFullColor";
            this.bmpComboBoxFullColor.Size = new System.Drawing.Size(91, 22);
            this.bmpComboBoxFullColor.TabIndex = 312;
            // 
            // bmpComboBoxDoubleColor
            // 
            this.bmpComboBoxDoubleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxDoubleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxDoubleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxDoubleColor.FormattingEnabled = true;
            this.bmpComboBoxDoubleColor.Location = new System.Drawing.Point(60, 79);
            this.bmpComboBoxDoubleColor.Name = "bmpComboBoxDoubleColor";
            this.bmpComboBoxDoubleColor.Size = new System.Drawing.Size(91, 22);
            this.bmpComboBoxDoubleColor.TabIndex = 311;
            // 
            // bmpComboBoxSingleColor
            // 
            this.bmpComboBoxSingleColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bmpComboBoxSingleColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bmpComboBoxSingleColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmpComboBoxSingleColor.FormattingEnabled = true;
            this.bmpComboBoxSingleColor.Location = new System.Drawing.Point(60, 39);
            this.bmpComboBoxSingleColor.Name = "bmpComboBoxSingleColor";
            this.bmpComboBoxSingleColor.Size = new System.Drawing.Size(91, 22);
            this.bmpComboBoxSingleColor.TabIndex = 310;
            // 
            // labelX12
            // 
            this.labelX12.Location = new System.Drawing.Point(4, 201);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(50, 17);
            this.labelX12.TabIndex = 303;
            this.labelX12.Text = "Speed";
            this.labelX12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxExBorderSpeed
            // 
            this.comboBoxExBorderSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderSpeed.FormattingEnabled = true;
            this.comboBoxExBorderSpeed.Location = new System.Drawing.Point(60, 197);
            this.comboBoxExBorderSpeed.Name = "comboBoxExBorderSpeed";
            this.comboBoxExBorderSpeed.Size = new System.Drawing.Size(91, 20);
            this.comboBoxExBorderSpeed.TabIndex = 305;
            // 
            // checkBoxXFullColor
            // 
            this.checkBoxXFullColor.AutoSize = true;
            this.checkBoxXFullColor.Location = new System.Drawing.Point(3, 121);
            this.checkBoxXFullColor.Name = "checkBoxXFullColor";
            this.checkBoxXFullColor.Size = new System.Drawing.Size(41, 16);
            this.checkBoxXFullColor.TabIndex = 309;
            this.checkBoxXFullColor.Text = "RGB";
            this.checkBoxXFullColor.UseVisualStyleBackColor = true;
            // 
            // comboBoxExBorderPlayType
            // 
            this.comboBoxExBorderPlayType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExBorderPlayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExBorderPlayType.FormattingEnabled = true;
            this.comboBoxExBorderPlayType.Location = new System.Drawing.Point(60, 158);
            this.comboBoxExBorderPlayType.Name = "comboBoxExBorderPlayType";
            this.comboBoxExBorderPlayType.Size = new System.Drawing.Size(91, 20);
            this.comboBoxExBorderPlayType.TabIndex = 306;
            // 
            // checkBoxXSingleColor
            // 
            this.checkBoxXSingleColor.AutoSize = true;
            this.checkBoxXSingleColor.Checked = true;
            this.checkBoxXSingleColor.Location = new System.Drawing.Point(3, 41);
            this.checkBoxXSingleColor.Name = "checkBoxXSingleColor";
            this.checkBoxXSingleColor.Size = new System.Drawing.Size(29, 16);
            this.checkBoxXSingleColor.TabIndex = 307;
            this.checkBoxXSingleColor.TabStop = true;
            this.checkBoxXSingleColor.Text = "R";
            this.checkBoxXSingleColor.UseVisualStyleBackColor = true;
            // 
            // labelX11
            // 
            this.labelX11.Location = new System.Drawing.Point(4, 161);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(50, 17);
            this.labelX11.TabIndex = 302;
            this.labelX11.Text = "Style";
            this.labelX11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxXDoubleColor
            // 
            this.checkBoxXDoubleColor.AutoSize = true;
            this.checkBoxXDoubleColor.Location = new System.Drawing.Point(3, 81);
            this.checkBoxXDoubleColor.Name = "checkBoxXDoubleColor";
            this.checkBoxXDoubleColor.Size = new System.Drawing.Size(35, 16);
            this.checkBoxXDoubleColor.TabIndex = 308;
            this.checkBoxXDoubleColor.Text = "RG";
            this.checkBoxXDoubleColor.UseVisualStyleBackColor = true;
            // 
            // chkBoxXEnabled
            // 
            this.chkBoxXEnabled.AutoSize = true;
            this.chkBoxXEnabled.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkBoxXEnabled.Location = new System.Drawing.Point(48, 17);
            this.chkBoxXEnabled.Name = "chkBoxXEnabled";
            this.chkBoxXEnabled.Size = new System.Drawing.Size(60, 16);
            this.chkBoxXEnabled.TabIndex = 304;
            this.chkBoxXEnabled.Text = "Border";
            this.chkBoxXEnabled.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelX7);
            this.groupBox3.Controls.Add(this.labelX9);
            this.groupBox3.Controls.Add(this.labelX8);
            this.groupBox3.Controls.Add(this.comboBoxExEffectSpeed);
            this.groupBox3.Controls.Add(this.comboBoxExEffect);
            this.groupBox3.Controls.Add(this.comboBoxExEffectStay);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Location = new System.Drawing.Point(857, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(126, 236);
            this.groupBox3.TabIndex = 302;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Style";
            // 
            // labelX7
            // 
            this.labelX7.Location = new System.Drawing.Point(26, 22);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(68, 22);
            this.labelX7.TabIndex = 313;
            this.labelX7.Text = "Style";
            this.labelX7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX9
            // 
            this.labelX9.Location = new System.Drawing.Point(26, 144);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(68, 22);
            this.labelX9.TabIndex = 312;
            this.labelX9.Text = "Stay";
            this.labelX9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelX8
            // 
            this.labelX8.Location = new System.Drawing.Point(26, 83);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(68, 22);
            this.labelX8.TabIndex = 311;
            this.labelX8.Text = "Speed";
            this.labelX8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxExEffectSpeed
            // 
            this.comboBoxExEffectSpeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExEffectSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExEffectSpeed.FormattingEnabled = true;
            this.comboBoxExEffectSpeed.Location = new System.Drawing.Point(6, 110);
            this.comboBoxExEffectSpeed.Name = "comboBoxExEffectSpeed";
            this.comboBoxExEffectSpeed.Size = new System.Drawing.Size(107, 20);
            this.comboBoxExEffectSpeed.TabIndex = 309;
            // 
            // comboBoxExEffect
            // 
            this.comboBoxExEffect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExEffect.FormattingEnabled = true;
            this.comboBoxExEffect.Location = new System.Drawing.Point(6, 51);
            this.comboBoxExEffect.Name = "comboBoxExEffect";
            this.comboBoxExEffect.Size = new System.Drawing.Size(107, 20);
            this.comboBoxExEffect.TabIndex = 310;
            // 
            // comboBoxExEffectStay
            // 
            this.comboBoxExEffectStay.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxExEffectStay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExEffectStay.FormattingEnabled = true;
            this.comboBoxExEffectStay.Location = new System.Drawing.Point(6, 169);
            this.comboBoxExEffectStay.Name = "comboBoxExEffectStay";
            this.comboBoxExEffectStay.Size = new System.Drawing.Size(107, 20);
            this.comboBoxExEffectStay.TabIndex = 308;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxAdvice);
            this.groupBox2.Controls.Add(this.textBoxReport);
            this.groupBox2.Controls.Add(this.checkBoxReport);
            this.groupBox2.Controls.Add(this.textBoxWind);
            this.groupBox2.Controls.Add(this.checkBoxWind);
            this.groupBox2.Controls.Add(this.textBoxTemperature);
            this.groupBox2.Controls.Add(this.checkBoxTemperature);
            this.groupBox2.Controls.Add(this.textBoxWeather);
            this.groupBox2.Controls.Add(this.checkBoxWeather);
            this.groupBox2.Controls.Add(this.textBoxCity);
            this.groupBox2.Controls.Add(this.checkBoxCity);
            this.groupBox2.Controls.Add(this.textBoxIndex);
            this.groupBox2.Controls.Add(this.checkBoxIndex);
            this.groupBox2.Controls.Add(this.textBoxThirdDay);
            this.groupBox2.Controls.Add(this.checkBoxThirdDay);
            this.groupBox2.Controls.Add(this.textBoxNextDay);
            this.groupBox2.Controls.Add(this.checkBoxNextDay);
            this.groupBox2.Controls.Add(this.comboBoxDays);
            this.groupBox2.Controls.Add(this.comboBoxSource);
            this.groupBox2.Controls.Add(this.comboBoxCity);
            this.groupBox2.Controls.Add(this.checkBoxManual);
            this.groupBox2.Controls.Add(this.comboBoxProvince);
            this.groupBox2.Controls.Add(this.radioButtonMultiLine);
            this.groupBox2.Controls.Add(this.radioButtonSingleLine);
            this.groupBox2.Controls.Add(this.labelCity);
            this.groupBox2.Controls.Add(this.comboBoxExFont);
            this.groupBox2.Controls.Add(this.labelProvince);
            this.groupBox2.Controls.Add(this.toolStrip1);
            this.groupBox2.Controls.Add(this.colorButtonText);
            this.groupBox2.Controls.Add(this.labelDays);
            this.groupBox2.Controls.Add(this.comboBoxFontSize);
            this.groupBox2.Controls.Add(this.labelSource);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(106, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(751, 236);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Settings";
            // 
            // textBoxAdvice
            // 
            this.textBoxAdvice.Location = new System.Drawing.Point(8, 186);
            this.textBoxAdvice.Multiline = true;
            this.textBoxAdvice.Name = "textBoxAdvice";
            this.textBoxAdvice.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxAdvice.Size = new System.Drawing.Size(296, 47);
            this.textBoxAdvice.TabIndex = 329;
            // 
            // textBoxReport
            // 
            this.textBoxReport.Location = new System.Drawing.Point(553, 24);
            this.textBoxReport.Name = "textBoxReport";
            this.textBoxReport.Size = new System.Drawing.Size(188, 21);
            this.textBoxReport.TabIndex = 328;
            // 
            // checkBoxReport
            // 
            this.checkBoxReport.AutoSize = true;
            this.checkBoxReport.Location = new System.Drawing.Point(553, 7);
            this.checkBoxReport.Name = "checkBoxReport";
            this.checkBoxReport.Size = new System.Drawing.Size(60, 16);
            this.checkBoxReport.TabIndex = 327;
            this.checkBoxReport.Text = "Report";
            this.checkBoxReport.UseVisualStyleBackColor = true;
            // 
            // textBoxWind
            // 
            this.textBoxWind.Location = new System.Drawing.Point(332, 186);
            this.textBoxWind.Name = "textBoxWind";
            this.textBoxWind.Size = new System.Drawing.Size(188, 21);
            this.textBoxWind.TabIndex = 326;
            // 
            // checkBoxWind
            // 
            this.checkBoxWind.AutoSize = true;
            this.checkBoxWind.Location = new System.Drawing.Point(332, 169);
            this.checkBoxWind.Name = "checkBoxWind";
            this.checkBoxWind.Size = new System.Drawing.Size(48, 16);
            this.checkBoxWind.TabIndex = 325;
            this.checkBoxWind.Text = "Wind";
            this.checkBoxWind.UseVisualStyleBackColor = true;
            // 
            // textBoxTemperature
            // 
            this.textBoxTemperature.Location = new System.Drawing.Point(332, 132);
            this.textBoxTemperature.Name = "textBoxTemperature";
            this.textBoxTemperature.Size = new System.Drawing.Size(188, 21);
            this.textBoxTemperature.TabIndex = 324;
            // 
            // checkBoxTemperature
            // 
            this.checkBoxTemperature.AutoSize = true;
            this.checkBoxTemperature.Location = new System.Drawing.Point(332, 115);
            this.checkBoxTemperature.Name = "checkBoxTemperature";
            this.checkBoxTemperature.Size = new System.Drawing.Size(90, 16);
            this.checkBoxTemperature.TabIndex = 323;
            this.checkBoxTemperature.Text = "Temperature";
            this.checkBoxTemperature.UseVisualStyleBackColor = true;
            // 
            // textBoxWeather
            // 
            this.textBoxWeather.Location = new System.Drawing.Point(332, 78);
            this.textBoxWeather.Name = "textBoxWeather";
            this.textBoxWeather.Size = new System.Drawing.Size(188, 21);
            this.textBoxWeather.TabIndex = 322;
            // 
            // checkBoxWeather
            // 
            this.checkBoxWeather.AutoSize = true;
            this.checkBoxWeather.Location = new System.Drawing.Point(332, 61);
            this.checkBoxWeather.Name = "checkBoxWeather";
            this.checkBoxWeather.Size = new System.Drawing.Size(66, 16);
            this.checkBoxWeather.TabIndex = 321;
            this.checkBoxWeather.Text = "Weather";
            this.checkBoxWeather.UseVisualStyleBackColor = true;
            // 
            // textBoxCity
            // 
            this.textBoxCity.Location = new System.Drawing.Point(332, 24);
            this.textBoxCity.Name = "textBoxCity";
            this.textBoxCity.Size = new System.Drawing.Size(188, 21);
            this.textBoxCity.TabIndex = 320;
            // 
            // checkBoxCity
            // 
            this.checkBoxCity.AutoSize = true;
            this.checkBoxCity.Location = new System.Drawing.Point(332, 7);
            this.checkBoxCity.Name = "checkBoxCity";
            this.checkBoxCity.Size = new System.Drawing.Size(48, 16);
            this.checkBoxCity.TabIndex = 319;
            this.checkBoxCity.Text = "City";
            this.checkBoxCity.UseVisualStyleBackColor = true;
            // 
            // textBoxIndex
            // 
            this.textBoxIndex.Location = new System.Drawing.Point(553, 78);
            this.textBoxIndex.Name = "textBoxIndex";
            this.textBoxIndex.Size = new System.Drawing.Size(188, 21);
            this.textBoxIndex.TabIndex = 314;
            // 
            // checkBoxIndex
            // 
            this.checkBoxIndex.AutoSize = true;
            this.checkBoxIndex.Location = new System.Drawing.Point(553, 61);
            this.checkBoxIndex.Name = "checkBoxIndex";
            this.checkBoxIndex.Size = new System.Drawing.Size(54, 16);
            this.checkBoxIndex.TabIndex = 313;
            this.checkBoxIndex.Text = "Index";
            this.checkBoxIndex.UseVisualStyleBackColor = true;
            // 
            // textBoxThirdDay
            // 
            this.textBoxThirdDay.Location = new System.Drawing.Point(553, 186);
            this.textBoxThirdDay.Name = "textBoxThirdDay";
            this.textBoxThirdDay.Size = new System.Drawing.Size(188, 21);
            this.textBoxThirdDay.TabIndex = 312;
            // 
            // checkBoxThirdDay
            // 
            this.checkBoxThirdDay.AutoSize = true;
            this.checkBoxThirdDay.Location = new System.Drawing.Point(553, 169);
            this.checkBoxThirdDay.Name = "checkBoxThirdDay";
            this.checkBoxThirdDay.Size = new System.Drawing.Size(72, 16);
            this.checkBoxThirdDay.TabIndex = 311;
            this.checkBoxThirdDay.Text = "ThirdDay";
            this.checkBoxThirdDay.UseVisualStyleBackColor = true;
            // 
            // textBoxNextDay
            // 
            this.textBoxNextDay.Location = new System.Drawing.Point(553, 132);
            this.textBoxNextDay.Name = "textBoxNextDay";
            this.textBoxNextDay.Size = new System.Drawing.Size(188, 21);
            this.textBoxNextDay.TabIndex = 310;
            // 
            // checkBoxNextDay
            // 
            this.checkBoxNextDay.AutoSize = true;
            this.checkBoxNextDay.Location = new System.Drawing.Point(553, 115);
            this.checkBoxNextDay.Name = "checkBoxNextDay";
            this.checkBoxNextDay.Size = new System.Drawing.Size(66, 16);
            this.checkBoxNextDay.TabIndex = 309;
            this.checkBoxNextDay.Text = "NextDay";
            this.checkBoxNextDay.UseVisualStyleBackColor = true;
            // 
            // comboBoxDays
            // 
            this.comboBoxDays.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDays.FormattingEnabled = true;
            this.comboBoxDays.Location = new System.Drawing.Point(69, 48);
            this.comboBoxDays.Name = "comboBoxDays";
            this.comboBoxDays.Size = new System.Drawing.Size(107, 20);
            this.comboBoxDays.TabIndex = 307;
            // 
            // comboBoxSource
            // 
            this.comboBoxSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSource.FormattingEnabled = true;
            this.comboBoxSource.Location = new System.Drawing.Point(69, 16);
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.Size = new System.Drawing.Size(107, 20);
            this.comboBoxSource.TabIndex = 306;
            // 
            // comboBoxCity
            // 
            this.comboBoxCity.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCity.FormattingEnabled = true;
            this.comboBoxCity.Location = new System.Drawing.Point(229, 131);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.Size = new System.Drawing.Size(75, 20);
            this.comboBoxCity.TabIndex = 295;
            // 
            // checkBoxManual
            // 
            this.checkBoxManual.AutoSize = true;
            this.checkBoxManual.Location = new System.Drawing.Point(229, 18);
            this.checkBoxManual.Name = "checkBoxManual";
            this.checkBoxManual.Size = new System.Drawing.Size(60, 16);
            this.checkBoxManual.TabIndex = 303;
            this.checkBoxManual.Text = "Manual";
            this.checkBoxManual.UseVisualStyleBackColor = true;
            // 
            // comboBoxProvince
            // 
            this.comboBoxProvince.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.comboBoxProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProvince.FormattingEnabled = true;
            this.comboBoxProvince.Location = new System.Drawing.Point(229, 78);
            this.comboBoxProvince.Name = "comboBoxProvince";
            this.comboBoxProvince.Size = new System.Drawing.Size(75, 20);
            this.comboBoxProvince.TabIndex = 294;
            // 
            // radioButtonMultiLine
            // 
            this.radioButtonMultiLine.AutoSize = true;
            this.radioButtonMultiLine.Checked = true;
            this.radioButtonMultiLine.Location = new System.Drawing.Point(99, 86);
            this.radioButtonMultiLine.Name = "radioButtonMultiLine";
            this.radioButtonMultiLine.Size = new System.Drawing.Size(77, 16);
            this.radioButtonMultiLine.TabIndex = 305;
            this.radioButtonMultiLine.TabStop = true;
            this.radioButtonMultiLine.Text = "MultiLine";
            this.radioButtonMultiLine.UseVisualStyleBackColor = true;
            // 
            // radioButtonSingleLine
            // 
            this.radioButtonSingleLine.AutoSize = true;
            this.radioButtonSingleLine.Location = new System.Drawing.Point(6, 86);
            this.radioButtonSingleLine.Name = "radioButtonSingleLine";
            this.radioButtonSingleLine.Size = new System.Drawing.Size(83, 16);
            this.radioButtonSingleLine.TabIndex = 304;
            this.radioButtonSingleLine.Text = "SingleLine";
            this.radioButtonSingleLine.UseVisualStyleBackColor = true;
            // 
            // labelCity
            // 
            this.labelCity.Location = new System.Drawing.Point(220, 108);
            this.labelCity.Name = "labelCity";
            this.labelCity.Size = new System.Drawing.Size(80, 22);
            this.labelCity.TabIndex = 292;
            this.labelCity.Text = "City";
            this.labelCity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxExFont
            // 
            this.comboBoxExFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExFont.FormattingEnabled = true;
            this.comboBoxExFont.Location = new System.Drawing.Point(6, 119);
            this.comboBoxExFont.Name = "comboBoxExFont";
            this.comboBoxExFont.Size = new System.Drawing.Size(99, 20);
            this.comboBoxExFont.TabIndex = 299;
            // 
            // labelProvince
            // 
            this.labelProvince.Location = new System.Drawing.Point(220, 52);
            this.labelProvince.Name = "labelProvince";
            this.labelProvince.Size = new System.Drawing.Size(80, 22);
            this.labelProvince.TabIndex = 291;
            this.labelProvince.Text = "Province";
            this.labelProvince.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonLeft,
            this.toolStripSeparator1,
            this.toolStripButtonCenter,
            this.toolStripSeparator2,
            this.toolStripButtonRight,
            this.toolStripSeparator3,
            this.toolStripButtonBold,
            this.toolStripSeparator4,
            this.toolStripButtonItalic,
            this.toolStripSeparator5,
            this.toolStripButtonUnderline,
            this.toolStripSeparator6,
            this.toolStripButtonVFont,
            this.toolStripSeparator7});
            this.toolStrip1.Location = new System.Drawing.Point(6, 158);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(215, 25);
            this.toolStrip1.TabIndex = 301;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonLeft
            // 
            this.toolStripButtonLeft.CheckOnClick = true;
            this.toolStripButtonLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLeft.Image = global::simpleledecs.Properties.Resources.left;
            this.toolStripButtonLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLeft.Name = "toolStripButtonLeft";
            this.toolStripButtonLeft.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLeft.Text = "AlignLeft";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonCenter
            // 
            this.toolStripButtonCenter.CheckOnClick = true;
            this.toolStripButtonCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCenter.Image = global::simpleledecs.Properties.Resources.center;
            this.toolStripButtonCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCenter.Name = "toolStripButtonCenter";
            this.toolStripButtonCenter.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCenter.Text = "AlignCenter";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonRight
            // 
            this.toolStripButtonRight.CheckOnClick = true;
            this.toolStripButtonRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRight.Image = global::simpleledecs.Properties.Resources.right;
            this.toolStripButtonRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRight.Name = "toolStripButtonRight";
            this.toolStripButtonRight.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRight.Text = "AlignRight";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonBold
            // 
            this.toolStripButtonBold.CheckOnClick = true;
            this.toolStripButtonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBold.Image = global::simpleledecs.Properties.Resources.bold;
            this.toolStripButtonBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBold.Name = "toolStripButtonBold";
            this.toolStripButtonBold.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonBold.Text = "Bold";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonItalic
            // 
            this.toolStripButtonItalic.CheckOnClick = true;
            this.toolStripButtonItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonItalic.Image = global::simpleledecs.Properties.Resources.italic;
            this.toolStripButtonItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonItalic.Name = "toolStripButtonItalic";
            this.toolStripButtonItalic.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonItalic.Text = "Italic";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonUnderline
            // 
            this.toolStripButtonUnderline.CheckOnClick = true;
            this.toolStripButtonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUnderline.Image = global::simpleledecs.Properties.Resources.underline;
            this.toolStripButtonUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUnderline.Name = "toolStripButtonUnderline";
            this.toolStripButtonUnderline.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUnderline.Text = "Underline";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonVFont
            // 
            this.toolStripButtonVFont.CheckOnClick = true;
            this.toolStripButtonVFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonVFont.Image = global::simpleledecs.Properties.Resources.rotate16;
            this.toolStripButtonVFont.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonVFont.Name = "toolStripButtonVFont";
            this.toolStripButtonVFont.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonVFont.Text = "Couplet";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // colorButtonText
            // 
            this.colorButtonText.Automatic = "Automatic";
            this.colorButtonText.Color = System.Drawing.Color.Transparent;
            this.colorButtonText.Location = new System.Drawing.Point(161, 119);
            this.colorButtonText.MoreColors = "More Colors...";
            this.colorButtonText.Name = "colorButtonText";
            this.colorButtonText.Size = new System.Drawing.Size(33, 20);
            this.colorButtonText.TabIndex = 302;
            this.colorButtonText.Text = "TextColor";
            this.colorButtonText.UseVisualStyleBackColor = true;
            // 
            // labelDays
            // 
            this.labelDays.Location = new System.Drawing.Point(6, 47);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(57, 22);
            this.labelDays.TabIndex = 298;
            this.labelDays.Text = "Days";
            this.labelDays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxFontSize
            // 
            this.comboBoxFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontSize.FormattingEnabled = true;
            this.comboBoxFontSize.Location = new System.Drawing.Point(111, 119);
            this.comboBoxFontSize.Name = "comboBoxFontSize";
            this.comboBoxFontSize.Size = new System.Drawing.Size(44, 20);
            this.comboBoxFontSize.TabIndex = 300;
            // 
            // labelSource
            // 
            this.labelSource.Location = new System.Drawing.Point(6, 15);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(57, 22);
            this.labelSource.TabIndex = 297;
            this.labelSource.Text = "Source";
            this.labelSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDownHeight);
            this.groupBox1.Controls.Add(this.labelX4);
            this.groupBox1.Controls.Add(this.numericUpDownWidth);
            this.groupBox1.Controls.Add(this.labelX3);
            this.groupBox1.Controls.Add(this.numericUpDownY);
            this.groupBox1.Controls.Add(this.labelX2);
            this.groupBox1.Controls.Add(this.numericUpDownX);
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(106, 236);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Location";
            // 
            // numericUpDownHeight
            // 
            this.numericUpDownHeight.Location = new System.Drawing.Point(8, 199);
            this.numericUpDownHeight.Name = "numericUpDownHeight";
            this.numericUpDownHeight.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownHeight.TabIndex = 1;
            // 
            // labelX4
            // 
            this.labelX4.Location = new System.Drawing.Point(6, 180);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(58, 16);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "H";
            this.labelX4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownWidth
            // 
            this.numericUpDownWidth.Location = new System.Drawing.Point(8, 145);
            this.numericUpDownWidth.Name = "numericUpDownWidth";
            this.numericUpDownWidth.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownWidth.TabIndex = 1;
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(6, 126);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(58, 16);
            this.labelX3.TabIndex = 0;
            this.labelX3.Text = "W";
            this.labelX3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownY
            // 
            this.numericUpDownY.Location = new System.Drawing.Point(8, 91);
            this.numericUpDownY.Name = "numericUpDownY";
            this.numericUpDownY.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownY.TabIndex = 1;
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(6, 72);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(58, 16);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "Y";
            this.labelX2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDownX
            // 
            this.numericUpDownX.Location = new System.Drawing.Point(8, 37);
            this.numericUpDownX.Name = "numericUpDownX";
            this.numericUpDownX.Size = new System.Drawing.Size(82, 21);
            this.numericUpDownX.TabIndex = 1;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(6, 18);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(58, 16);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "X";
            this.labelX1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Page_Weather
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Page_Weather";
            this.Size = new System.Drawing.Size(1170, 236);
            this.panelEx1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelEx1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDownHeight;
        private System.Windows.Forms.Label labelX4;
        private System.Windows.Forms.NumericUpDown numericUpDownWidth;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.NumericUpDown numericUpDownY;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.NumericUpDown numericUpDownX;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox4;
        private LEDEntity.BmpComboBox bmpComboBoxFullColor;
        private LEDEntity.BmpComboBox bmpComboBoxDoubleColor;
        private LEDEntity.BmpComboBox bmpComboBoxSingleColor;
        private System.Windows.Forms.Label labelX12;
        private System.Windows.Forms.ComboBox comboBoxExBorderSpeed;
        private System.Windows.Forms.RadioButton checkBoxXFullColor;
        private System.Windows.Forms.ComboBox comboBoxExBorderPlayType;
        private System.Windows.Forms.RadioButton checkBoxXSingleColor;
        private System.Windows.Forms.Label labelX11;
        private System.Windows.Forms.RadioButton checkBoxXDoubleColor;
        private System.Windows.Forms.CheckBox chkBoxXEnabled;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label labelX7;
        private System.Windows.Forms.Label labelX9;
        private System.Windows.Forms.Label labelX8;
        private System.Windows.Forms.ComboBox comboBoxExEffectSpeed;
        private System.Windows.Forms.ComboBox comboBoxExEffect;
        private System.Windows.Forms.ComboBox comboBoxExEffectStay;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxReport;
        private System.Windows.Forms.CheckBox checkBoxReport;
        private System.Windows.Forms.TextBox textBoxWind;
        private System.Windows.Forms.CheckBox checkBoxWind;
        private System.Windows.Forms.TextBox textBoxTemperature;
        private System.Windows.Forms.CheckBox checkBoxTemperature;
        private System.Windows.Forms.TextBox textBoxWeather;
        private System.Windows.Forms.CheckBox checkBoxWeather;
        private System.Windows.Forms.TextBox textBoxCity;
        private System.Windows.Forms.CheckBox checkBoxCity;
        private System.Windows.Forms.TextBox textBoxIndex;
        private System.Windows.Forms.CheckBox checkBoxIndex;
        private System.Windows.Forms.TextBox textBoxThirdDay;
        private System.Windows.Forms.CheckBox checkBoxThirdDay;
        private System.Windows.Forms.TextBox textBoxNextDay;
        private System.Windows.Forms.CheckBox checkBoxNextDay;
        private System.Windows.Forms.ComboBox comboBoxDays;
        private System.Windows.Forms.ComboBox comboBoxSource;
        private System.Windows.Forms.ComboBox comboBoxCity;
        private System.Windows.Forms.CheckBox checkBoxManual;
        private System.Windows.Forms.ComboBox comboBoxProvince;
        private System.Windows.Forms.RadioButton radioButtonMultiLine;
        private System.Windows.Forms.RadioButton radioButtonSingleLine;
        private System.Windows.Forms.Label labelCity;
        private System.Windows.Forms.ComboBox comboBoxExFont;
        private System.Windows.Forms.Label labelProvince;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonLeft;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonCenter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonBold;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonItalic;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButtonUnderline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButtonVFont;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private ColorButton colorButtonText;
        private System.Windows.Forms.Label labelDays;
        private System.Windows.Forms.ComboBox comboBoxFontSize;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.TextBox textBoxAdvice;
        #endregion

        private Zone_Weather weather;
        private SynchronizationContext uiSyncContext;
    }
}
