/*
 * Loads the themed UI images from PNG files on disk into one image list per category and hands
 * them out by enum index. Init picks the theme folder from its flag, then builds every list
 * through getNewImageListEx, which reads each name from a GetArrString_ array under a category
 * subfolder. The getters, apart from two that throw NotSupportedException, cast their enum to int
 * and index the matching list, so the order of names in each array must follow the order of the
 * enum values. Init has to run before any getter is called.
 */
using System;

namespace Sigma.View.Skins
{
    public class FileBasedImageLoader_Notinuse : ABaseImageLoader
    {
        private const string IMG_RESOURCES_STRING = "Sigma.Images.Themes.Black.";

        /// <summary>
        /// Each list stays null until Init runs; a getter called earlier fails with a
        /// NullReferenceException when it reads Images.
        /// </summary>
        private Resco.Controls.ImageListEx autotest_img_list;
        private Resco.Controls.ImageListEx fiber_img_list;
        private Resco.Controls.ImageListEx notification_img_list;
        private Resco.Controls.ImageListEx statusbar_img_list;
        private Resco.Controls.ImageListEx footerbutton_img_list;
        private Resco.Controls.ImageListEx misc_img_list;
        private Resco.Controls.ImageListEx tools_img_list;
        private Resco.Controls.ImageListEx switch_img_list;
        private Resco.Controls.ImageListEx autotestfiber_img_list;

        /// <summary>
        /// Starts on the Black folder, but Init overwrites it on every call, so only the flag
        /// passed to Init decides the theme. The value must end in a backslash because
        /// GetDirWithSubFolder appends the subfolder name directly.
        /// </summary>
        private String IMG_DIR = "\\ResidentFlash2\\Sigma\\Images\\Themes\\Black\\";
        public override void Init(bool local)
        {
            // true keeps the Black theme folder and false switches to LightGray; both are read
            // with the same name arrays, so the two themes need matching subfolders and filenames.
            if (local)
            {
                IMG_DIR = "\\ResidentFlash2\\Sigma\\Images\\Themes\\Black\\";
            }
            else
            {
                IMG_DIR = "\\ResidentFlash2\\Sigma\\Images\\Themes\\LightGray\\";
            }

            // Each list is rebuilt from disk on every Init call. The loads run in this order and
            // none is caught, so a missing or unreadable file throws out of Init and leaves the
            // lists after it holding whatever they held before.
            autotest_img_list = initAutotestImgList();
            fiber_img_list = initFiberImgList();
            notification_img_list = initNotificationImgList();
            statusbar_img_list = initStatusBarImgList();
            footerbutton_img_list = initFooterButtonImgList();
            misc_img_list = initMiscImgList();
            tools_img_list = initToolsImgList();
            switch_img_list = initSwitchImgList();
            autotestfiber_img_list = initAutotestFiberImgList();

        }

        /// <summary>
        /// Position in this array is the index the getter uses, so the int value of an
        /// AutotestImgIDX picks the file at that position; value 2 reads autotest_status_pass.png.
        /// </summary>
        protected String[] GetArrString_Autotest()
        {
            String[] s = {
                            "autotest_device_local.png",
                            "autotest_device_remote.png",
                            "autotest_status_pass.png",
                            "autotest_status_fail.png", 
                            "autotest_status_sphere_idle.png",
                            "autotest_status_sphere_progress.png", 
                            "autotest_status_sphere_pass.png", 
                            "autotest_status_sphere_fail.png"
                        };
            return s;
        }

        /// <summary>
        /// Loaded from the Fiber subfolder, which also holds the probe images named in
        /// GetArrString_FiberImgProbeIdx.
        /// </summary>
        protected String[] GetArrString_FiberImgList()
        {
            String[] s = {
                            "1L-MMEF-01.png",
                            "2L-MMEF-01.png",
                            "3L-MMEF-01.png", 
                            "1R-MMEF-01.png",
                            "2R-MMEF-01.png", 
                            "3R-MMEF-01.png"
                        };
            return s;
        }

        protected String[] GetArrString_Notification()
        {
            String[] s = {
                            "warning.png",
                            "icon_help.png"
                        };
            return s;
        }

        /// <summary>
        /// Fifteen entries; a StatusBarImgIDX whose int value is 15 or more has no image in this
        /// list.
        /// </summary>
        protected String[] GetArrString_StatusBar()
        {
            String[] s = {
                            "icon_StatusBar_Batt_low.png",
                            "icon_StatusBar_Batt_normal.png", 
                            "icon_StatusBar_Connection_Connected_Local.png", 
                            "icon_StatusBar_Connection_Connected_Remote.png", 
                            "icon_StatusBar_Connection_NotConnected_Local.png", 
                            "icon_StatusBar_Connection_NotConnected_Remote.png", 
                            "icon_StatusBar_loading_1.png", 
                            "icon_StatusBar_loading_2.png", 
                            "icon_StatusBar_loading_3.png", 
                            "icon_StatusBar_loading_4.png", 
                            "icon_StatusBar_Talkset_Idle.png", 
                            "icon_StatusBar_Talkset_InUse.png", 
                            "icon_StatusBar_Talkset_NotInUse.png", 
                            "icon_StatusBar_battcharge.png", 
                            "icon_StatusBar_USB.png"
                        };

            return s;
        }

        /// <summary>
        /// Twenty-two footer images; adding one means placing its name at the position its
        /// FooterButtonImgIDX value will have, or every later index points at the wrong picture.
        /// </summary>
        protected String[] GetArrString_Footer()
        {            
            String[] s = {
                            "button_footer_autotest.png", 
                            "button_footer_back.png", 
                            "button_footer_details.png", 
                            "button_footer_exit.png", 
                            "button_footer_format.png", 
                            "button_footer_okay.png", 
                            "button_footer_plotByPair.png", 
                            "button_footer_reset.png", 
                            "button_footer_restart.png", 
                            "button_footer_save.png", 
                            "button_footer_USB.png", 
                            "button_footer_worstPair.png",
                            "button_footer_details_manage.png",
                            "button_footer_fwd.png",
                            "button_footer_site_add.png",
                            "button_footer_add.png",
                            "button_footer_delete.png",
                            "button_footer_deleteAll.png",
                            "button_footer_rename.png",
                            "button_footer_cancel.png",
                            "button_footer_deviceInfo.png",
                            "button_footer_peakdetector.png"
                        };
            return s;
        }

        protected String[] GetArrString_Misc()
        {            
            String[] s = {  
                            "divider.png", 
                            "button_arrow_right.png", 
                            "arrow_bitmap.png"
                        };
            return s;
        }

        /// <summary>
        /// Thirteen tool menu icons from the Tools subfolder, indexed by ToolsImgIDX.
        /// </summary>
        protected String[] GetArrString_Tools()
        {            
            String[] s = {  
                            "icons_toolsMenu_about.png", 
                            "icons_toolsMenu_AXT.png", 
                            "icons_toolsMenu_continuousTest.png", 
                            "icons_toolsMenu_demoMode.png", 
                            "icons_toolsMenu_factoryCalibration.png", 
                            "icons_toolsMenu_learnNVP.png", 
                            "icons_toolsMenu_lengthDelay.png", 
                            "icons_toolsMenu_listBasedTesting.png", 
                            "icons_toolsMenu_resetProbe.png", 
                            "icons_toolsMenu_setReference.png", 
                            "icons_toolsMenu_wiremap.png",
                            "icons_toolsMenu_Wifi.png",
                            "icons_toolsMenu_Cloud.png"
                        };
            return s;
        }

        /// <summary>
        /// Unlike the other arrays, these names are read from the common image path rather than the
        /// theme folder, so the same files are loaded whichever theme Init chose. The comma after
        /// the last entry is allowed by C# and adds no element.
        /// </summary>
        protected String[] GetArrString_Switch()
        {
            String[] s = {  
                            "switchOn.png",
                            "switchOff.png",
                            "switchdownplot.png", 
                            "switchUpPlot.png", 
                            "switchMeter.png",
                            "switchFeet.png",
                            "switchA.png",
                            "switchB.png",
                            "switch_local.png",
                            "switch_remote.png",
                        };
            return s;
        }

        /// <summary>
        /// Thirty-six names in six groups of six, one group per prefix in the order 1L, 1R, 2L, 2R,
        /// 3L, 3R; each group lists MM, SM and MMEF twice. An AutotestFiberImgProbeIDX value picks
        /// by position, so value 7 reads 1R-SM.png and value 3 reads 1L-MM.png again, into a
        /// separate Bitmap.
        /// </summary>
        protected String[] GetArrString_FiberImgProbeIdx()
        {
            String[] s = 
            {
                            "1L-MM.png", 
                            "1L-SM.png", 
                            "1L-MMEF.png",
                            "1L-MM.png", 
                            "1L-SM.png", 
                            "1L-MMEF.png",
                            "1R-MM.png", 
                            "1R-SM.png", 
                            "1R-MMEF.png",
                            "1R-MM.png", 
                            "1R-SM.png", 
                            "1R-MMEF.png",
                            "2L-MM.png", 
                            "2L-SM.png", 
                            "2L-MMEF.png",
                            "2L-MM.png", 
                            "2L-SM.png", 
                            "2L-MMEF.png",
                            "2R-MM.png", 
                            "2R-SM.png", 
                            "2R-MMEF.png",
                            "2R-MM.png", 
                            "2R-SM.png", 
                            "2R-MMEF.png",
                            "3L-MM.png", 
                            "3L-SM.png", 
                            "3L-MMEF.png",
                            "3L-MM.png", 
                            "3L-SM.png", 
                            "3L-MMEF.png",
                            "3R-MM.png", 
                            "3R-SM.png", 
                            "3R-MMEF.png",
                            "3R-MM.png", 
                            "3R-SM.png", 
                            "3R-MMEF.png"
            };
            return s;
        }

        /// <summary>
        /// Reads each file by plain concatenation of fullpath and name, so fullpath must already
        /// end in a separator. Images keep the array order, which is what lets the getters index by
        /// enum value. An empty filenames array yields an empty list.
        /// </summary>
        private Resco.Controls.ImageListEx getNewImageListEx(String fullpath, String[] filenames)
        {
            Resco.Controls.ImageListEx tmpImgLst = new Resco.Controls.ImageListEx();
            foreach (String fn in filenames)
            {
                tmpImgLst.Images.Add(new System.Drawing.Bitmap(fullpath+fn));
            }

            return tmpImgLst;
        }

        /// <summary>
        /// With the Black theme, Autotest gives
        /// \ResidentFlash2\Sigma\Images\Themes\Black\Autotest\, ready for a filename to be
        /// appended.
        /// </summary>
        private String GetDirWithSubFolder(String subfoldername)
        {
            return IMG_DIR + subfoldername + "\\";
        }

        /// <summary>
        /// COMMON_IMAGE_PATH comes from the base loader. Path.Combine inserts a separator between
        /// the parts when needed and returns the second part alone if it is rooted; with icons\ the
        /// result ends in a backslash, which getNewImageListEx relies on.
        /// </summary>
        private String GetCommonImagePathWithSubFolder(String path)
        {
            return System.IO.Path.Combine(COMMON_IMAGE_PATH, path);
        }

        private Resco.Controls.ImageListEx initAutotestImgList()
        {
            String[] s = GetArrString_Autotest();
            return getNewImageListEx(GetDirWithSubFolder("Autotest"), s);
        }

        private Resco.Controls.ImageListEx initFiberImgList()
        {
            String[] s = GetArrString_FiberImgList();
            return getNewImageListEx(GetDirWithSubFolder("Fiber"), s);
        }

        private Resco.Controls.ImageListEx initNotificationImgList()
        {
            String[] s = GetArrString_Notification();
            return getNewImageListEx(GetDirWithSubFolder("Notification"), s);
        }

        private Resco.Controls.ImageListEx initStatusBarImgList()
        {
            String[] s = GetArrString_StatusBar();
            return getNewImageListEx(GetDirWithSubFolder("StatusBar"), s);
        }

        private Resco.Controls.ImageListEx initFooterButtonImgList()
        {
            String[] s = GetArrString_Footer();
            return getNewImageListEx(GetDirWithSubFolder("FooterButton"), s);
        }

        private Resco.Controls.ImageListEx initMiscImgList()
        {
            String[] s = GetArrString_Misc();
            return getNewImageListEx(GetDirWithSubFolder("Misc"), s);
        }

        private Resco.Controls.ImageListEx initToolsImgList()
        {
            String[] s = GetArrString_Tools();
            return getNewImageListEx(GetDirWithSubFolder("Tools"), s);
        }

        private Resco.Controls.ImageListEx initSwitchImgList()
        {
            String[] s = GetArrString_Switch();
            return getNewImageListEx(GetCommonImagePathWithSubFolder("icons\\"), s);
        }

        /// <summary>
        /// Shares the Fiber subfolder with initFiberImgList but uses the probe name array, so both
        /// sets of files must sit in the same folder.
        /// </summary>
        private Resco.Controls.ImageListEx initAutotestFiberImgList()
        {
            String[] s = GetArrString_FiberImgProbeIdx();
            return getNewImageListEx(GetDirWithSubFolder("Fiber"), s);
        }
        public override System.Drawing.Image GetImageFromAutotestImgList(AutotestImgIDX idx)
        {
            return autotest_img_list.Images[(int)idx];
        }

        /// <summary>
        /// Copper images have no file list in this loader; any call throws NotSupportedException.
        /// </summary>
        public override System.Drawing.Image GetImageFromCopperImgList(CopperImgIDX idx)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Set-reference fiber images are not loaded either; this throws rather than falling back
        /// to the autotest fiber list, even though both take the same index type.
        /// </summary>
        public override System.Drawing.Image GetImageSetRefFiberImgList(AutotestFiberImgProbeIDX idx)
        {
            throw new NotSupportedException();
        }

        public override System.Drawing.Image GetImageFromFiberImgList(FiberImgIDX idx)
        {
            return fiber_img_list.Images[(int)idx];
        }

        public override System.Drawing.Image GetImageFromNotificationImgList(NotificationImgIDX idx)
        {
            return notification_img_list.Images[(int)idx];
        }

        public override System.Drawing.Image GetImageFromStatusBar(StatusBarImgIDX idx)
        {
            return statusbar_img_list.Images[(int)idx];
        }

        public override System.Drawing.Image GetImageFromFooterButtonImgList(AbstractSkinTemplate.FooterButtonImgIDX idx)
        {
            return footerbutton_img_list.Images[(int)idx];
        }

        public override System.Drawing.Image GetImageFromMiscImgList(MiscImgIDX idx)
        {
            return misc_img_list.Images[(int)idx];
        }

        public override System.Drawing.Image GetImageFromToolsImgList(ToolsImgIDX idx)
        {
            return tools_img_list.Images[(int)idx];
        }

        public override System.Drawing.Image GetImageFromSwitchImgList(SwitchImgIDX idx)
        {
            // Indexes the list loaded from the common icons path, so the result does not depend on
            // the theme flag given to Init.
            return switch_img_list.Images[(int)idx];
        }

        public override System.Drawing.Image GetImageAutotestFiberImgList(AutotestFiberImgProbeIDX idx)
        {
            // Indexes the 36-entry probe list; GetArrString_FiberImgProbeIdx shows how positions
            // map to files.
            return autotestfiber_img_list.Images[(int)idx];
        }
    }
}
