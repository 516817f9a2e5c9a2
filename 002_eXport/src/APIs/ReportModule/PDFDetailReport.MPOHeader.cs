/*
 * Draws the page of a PDF detail report for one MPO fiber test result. createMPOTestReport
 * advances the shared page counters, adds a portrait A4 page to main_document and passes that page
 * to createHeader_mpo, createDetail_mpo and createFooter_mpo, each given its own vertical band.
 * createHeader_mpo builds a grid of label and value rectangles, each placed relative to the one
 * above it. Location rows whose value contains "Unspecified" are dropped and the rows below move
 * up. It then draws a per-channel connection table beside a polarity picture, a pass/fail summary,
 * a status icon, and the company logo and name taken from the application settings.
 */
using System;
using System.Linq;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.MPOStructure;
using eXport.Properties;

using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Text;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using eXport.APIs.PostProcessingModule;
using eXport.GUIs.Main;
using eXport.APIs.DeviceModule;
using eXport.Localization;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace eXport.APIs.ReportModule
{
    partial class PDFDetailReport
    {
        #region mpo detail report
        /// <summary>
        /// Adds and fills one page per call; pagination_no and page_no are class fields that
        /// persist between calls, so repeated calls number their pages one after another.
        /// </summary>
        public void createMPOTestReport(MpoTestResult mpo_test_result)
        {
            pagination_no++;

            // The first call of a run, while page_no is still 0, takes the current pagination_no;
            // later calls count on from there. For example, pagination_no 3 on the first call
            // gives page_no 3, and the next call gives 4.
            if (page_no == 0) { page_no = pagination_no; } else { page_no++; }

            PdfPage main_page = main_document.AddPage();

            // set page width, height
            XSize size = PageSizeConverter.ToSize(PageSize.A4);	// ready to print papersize define
            // PDFsharp sizes are in points, and A4 is 595 by 842, so the 585-wide bands passed
            // below fit inside the page from x 10.
            main_page.Height = size.Height;
            main_page.Width = size.Width;
            main_page.Orientation = PageOrientation.Portrait; // 세로방향

            //// add header
            int rectangle_size_width = 585;
            int rectangle_size_height = 180;
            int ellipse_radius = 7;
            int rectangle_header_loc_x = 10;
            int rectangle_header_loc_y = 10;

            // The header band starts at (10,10) and is 585 wide and 180 high; createHeader_mpo
            // narrows its frame to 585 - 10 = 575 and uses the radius 7 as the logo's offset from
            // the corner.
            createHeader_mpo(main_page, rectangle_header_loc_x, rectangle_header_loc_y, rectangle_size_width, rectangle_size_height, ellipse_radius, mpo_test_result);

            //// add detail
            int rectangle_detail_loc_x = 10;
            // The detail band starts at 180 + 180 = 360. With no collapsed rows the header's last
            // text row, the limit name, sits at y 337, just above this band.
            int rectangle_detail_loc_y = rectangle_size_height + 180;

            int rectangle_detail_size_height = 190;
            createDetail_mpo(main_page, rectangle_detail_loc_x, rectangle_detail_loc_y, rectangle_size_width, rectangle_detail_size_height, mpo_test_result);


            //// add footer
            int rectangle_footer_loc_x = rectangle_detail_loc_x;
            // The footer starts at 360 + 190 + 200 = 750 and is 15 high, ending at 765 on the
            // 842-point page.
            int rectangle_footer_loc_y = rectangle_detail_loc_y + rectangle_detail_size_height + 200;
            int rectangle_footer_size_height = 15;
            createFooter_mpo(main_page, rectangle_footer_loc_x, rectangle_footer_loc_y, rectangle_size_width, rectangle_footer_size_height, mpo_test_result);
        }
        #endregion

        #region mpo report common functions
        /// <summary>
        /// mpo 테스트 결과 Title 부분이다.
        /// </summary>
        /// <param name="main_page"></param>
        /// <param name="rect_loc_x"></param>
        /// <param name="rect_loc_y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="ellp_radius"></param>
        /// <param name="mpo_test_result"></param>
        public void createHeader_mpo(PdfPage main_page, int rect_loc_x, int rect_loc_y, int width, int height, int ellp_radius, MpoTestResult mpo_test_result)
        {
            #region setting
            // font family, font, size, style
            XFont font_head = new XFont(font_type, 14, XFontStyle.Bold, font_options);
            // font_type and font_options are class fields; the 14-point bold head font is used for
            // the title and status caption, and the 10-point regular body font for everything
            // else.
            XFont font_body = new XFont(font_type, 10, XFontStyle.Regular, font_options);

            // color
            XSolidBrush cupstyle_font = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
            XSolidBrush corporation_font = new XSolidBrush(XColor.FromKnownColor(XKnownColor.DarkBlue));

            // y serves as a bottom margin: main_page.Height.Point - y gives 842 - 14 = 828 on A4.
            int y = 14; // pdf의 좌표는 좌단 최상단이 원점(0, 0)이다.
            #endregion
            #region coordination
            #region header
            // coordinates of rectangle upper-left corner, width, height
            XRect rect = new XRect(rect_loc_x, rect_loc_y, width - 10, height);
            // ellip is a System.Drawing.Size reused as a 7 by 7 offset from the frame corner,
            // which puts the default 20 by 20 logo box at (17,17).
            Size ellip = new Size(ellp_radius, ellp_radius);

            // coordinates of ellipse logo
            XRect ellp_logo = new XRect(rect.X + ellip.Width, rect.Y + ellip.Height, 20, 20);
            // The company name starts at the logo box's right edge and vertical middle, at (37,27)
            // with the default box; it is recomputed near the end once the real logo size is
            // known.
            XRect company_font = new XRect(ellp_logo.X + ellp_logo.Width, ellp_logo.Y + ellp_logo.Height / 2, 50, 0);


            // coordinates of OK Icon
            XRect okicon_logo = new XRect(rect.Width - 35, rect.Y + 5, 40, 40);
            // The status icon sits near the right edge at x 575 - 35 = 540, y 15, 40 square; its
            // caption box starts at (539,60), 45 below the icon's top.
            XRect okicon_font = new XRect(okicon_logo.X - 1, okicon_logo.Y + 45, 40, 0);

            // The title box is at x 37 + 50 + 190 = 277, y 27 - 10 = 17; xSF centres the title
            // text on this 50-wide box.
            XRect title = new XRect(company_font.X + company_font.Width + 190, company_font.Y + company_font.Height - 10, 50, 0);
            #endregion
            #region 왼쪽
            // DH_VAL is the vertical step between rows, DW_VAL the box width and DW1_VAL the
            // offset from a label to its value. Every rectangle has zero height, so each Y +
            // Height + step sum simply adds the step to the previous row's Y.
            int DH_VAL = 15;
            int DW_VAL = 250;
            int DW1_VAL = 100;
            // The date row sits at y 17 + 20 + 15 + 15 = 67.
            XRect title_datetime_left = new XRect(ellp_logo.X, ellp_logo.Y + ellp_logo.Height + DH_VAL + 15, DW_VAL, 0);
            // The polarity block forms a second column at x 17 + 250 + 15 = 282. Referenced
            // polarity is at y 77, measured polarity at 92, and the pass/fail summary line
            // (title_channel_left) at 107.
            XRect title_refer_polarity_left = new XRect(title_datetime_left.X + title_datetime_left.Width + DH_VAL, title_datetime_left.Y + title_datetime_left.Height + 10, DW_VAL, 0);
            XRect title_measu_polarity_left = new XRect(title_refer_polarity_left.X, title_refer_polarity_left.Y + title_refer_polarity_left.Height + DH_VAL, DW_VAL, 0);
            XRect title_channel_left = new XRect(title_measu_polarity_left.X, title_measu_polarity_left.Y + title_measu_polarity_left.Height + DH_VAL, DW_VAL, 0);

            // The channel table's column labels are derived here: local channel at (262,142), the
            // selection-mark column at x 277, and remote channel at (362,142). The remote box's
            // width of 280 also feeds the table's right edge.
            XRect title_locchannel_left = new XRect(title_measu_polarity_left.X - 20, title_measu_polarity_left.Y + title_measu_polarity_left.Height + 50, DW_VAL, 0);
            XRect title_remotechannel_left = new XRect(title_locchannel_left.X + 15, title_locchannel_left.Y, DW_VAL, 0);
            XRect title_measureresult_left = new XRect(title_locchannel_left.X + 100, title_locchannel_left.Y + title_locchannel_left.Height, DW_VAL+30, 0);

            // The location column starts below the date, with site at y 102 and then a row every
            // 15: cable label 117, cable name 132, building 147, floor 162, room 177, rack 192 and
            // panel 207. The floor to panel positions are only defaults; they are rebuilt below
            // according to which rows collapse.
            XRect title_site_left = new XRect(title_datetime_left.X, title_datetime_left.Y + title_datetime_left.Height + DH_VAL + 20, DW_VAL, 0);
            XRect title_cablelabel_left = new XRect(title_site_left.X, title_site_left.Y + title_site_left.Height + DH_VAL, DW_VAL, 0);
            XRect title_cablename_left = new XRect(title_cablelabel_left.X, title_cablelabel_left.Y + title_cablelabel_left.Height + DH_VAL, DW_VAL, 0);
            XRect title_building_left = new XRect(title_cablename_left.X, title_cablename_left.Y + title_cablename_left.Height + DH_VAL, DW_VAL, 0);
            XRect title_floor_left = new XRect(title_building_left.X, title_building_left.Y + title_building_left.Height + DH_VAL, DW_VAL, 0);
            XRect title_room_left = new XRect(title_floor_left.X, title_floor_left.Y + title_floor_left.Height + DH_VAL, DW_VAL, 0);
            XRect title_rack_left = new XRect(title_room_left.X, title_room_left.Y + title_room_left.Height + DH_VAL, DW_VAL, 0);
            XRect title_panel_left = new XRect(title_rack_left.X, title_rack_left.Y + title_rack_left.Height + DH_VAL, DW_VAL, 0);

            // Each value box sits 100 right of its label, at x 117. The two polarity values use
            // 120 instead and land at x 402.
            XRect body_datetime_left = new XRect(title_datetime_left.X + DW1_VAL, title_datetime_left.Y, DW_VAL, 0);
            XRect body_refer_polarity_left = new XRect(title_refer_polarity_left.X + DW1_VAL + 20, title_refer_polarity_left.Y, DW_VAL, 0);
            XRect body_measu_polarity_left = new XRect(title_measu_polarity_left.X + DW1_VAL + 20, title_measu_polarity_left.Y, DW_VAL, 0);
            XRect body_site_left = new XRect(title_site_left.X + DW1_VAL, title_site_left.Y, DW_VAL, 0);
            XRect body_cablelabel_left = new XRect(title_cablelabel_left.X + DW1_VAL, title_cablelabel_left.Y, DW_VAL, 0);
            XRect body_cablename_left = new XRect(title_cablename_left.X + DW1_VAL, title_cablename_left.Y, DW_VAL, 0);
            XRect body_building_left = new XRect(title_building_left.X + DW1_VAL, title_building_left.Y, DW_VAL, 0);
            XRect body_floor_left = new XRect(title_floor_left.X + DW1_VAL, title_floor_left.Y, DW_VAL, 0);
            XRect body_room_left = new XRect(title_room_left.X + DW1_VAL, title_room_left.Y, DW_VAL, 0);
            XRect body_rack_left = new XRect(title_rack_left.X + DW1_VAL, title_rack_left.Y, DW_VAL, 0);
            XRect body_panel_left = new XRect(title_panel_left.X + DW1_VAL, title_panel_left.Y, DW_VAL, 0);
            #endregion
            #region 오른쪽
            // Local SN defaults to 25 below the panel row, at y 232, which is 10 more than the
            // usual step.
            XRect title_localsn_right = new XRect(title_panel_left.X, title_panel_left.Y + title_panel_left.Height + DH_VAL + 10, DW_VAL, 0);

            XRect body_localsn_right = new XRect(title_localsn_right.X + DW1_VAL, title_localsn_right.Y, DW_VAL, 0);
            #endregion
            #endregion
            #region Drawing

            // Pen 객체 생성 (선 긋기!)
            Point from_pt = new Point(rect_loc_x, rect_loc_y);
            Point to_pt = new Point(width, rect_loc_y);

            Point start_pt = new Point(width, rect_loc_y);
            Point end_pt = new Point(width, (int)main_page.Height.Point-y);

            Point start_pt2 = new Point(rect_loc_x, rect_loc_y);
            Point end_pt2 = new Point(rect_loc_x, (int)main_page.Height.Point-y);


            XColor color = XColor.FromArgb(0, 0, 0);
            // This one-point black pen draws the header line and every rule of the channel table.
            XPen pen = new XPen(color, 1d);

            PdfSharp.Drawing.XStringFormat xSF = new PdfSharp.Drawing.XStringFormat();
            // backAlignment aligns the status caption to the far edge of its 40-wide box, so the
            // caption ends at x 539 + 40 = 579 under the icon.
            xSF.Alignment = PdfSharp.Drawing.XStringAlignment.Center;

            PdfSharp.Drawing.XStringFormat backAlignment = new PdfSharp.Drawing.XStringFormat();
            backAlignment.Alignment = PdfSharp.Drawing.XStringAlignment.Far;

            // Graphic 객체를 그림판으로 얻어와 그림을 그릴 준비를 한다.
            XGraphics draw_graphic = XGraphics.FromPdfPage(main_page);


            #region header step1
            // graphic[canvas] to draw : header-line
            draw_graphic.DrawLine(pen, from_pt, to_pt);
            #endregion
            #region header step2
            // graphic[canvas] to draw : title
            draw_graphic.DrawString(string.Format(GlobalStrings.Report_Fiber_Title), font_head, cupstyle_font, title, xSF);

            // Only some labels get " : " appended; the polarity and channel-table labels are drawn
            // as they are.
            draw_graphic.DrawString(string.Format(GlobalStrings.Report_Date_Time + " : "), font_body, cupstyle_font, title_datetime_left);
            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Referenced_Polarity), font_body, cupstyle_font, title_refer_polarity_left);
            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Measured_Polarity), font_body, cupstyle_font, title_measu_polarity_left);
            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Local_Channel), font_body, cupstyle_font, title_locchannel_left);
            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Remote_Channel), font_body, cupstyle_font, title_measureresult_left);
            draw_graphic.DrawString(string.Format(GlobalStrings.Context_Site + " : "), font_body, cupstyle_font, title_site_left);
            draw_graphic.DrawString(string.Format(GlobalStrings.Context_Cable_Label + " : "), font_body, cupstyle_font, title_cablelabel_left);
            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Cable_Name + " : "), font_body, cupstyle_font, title_cablename_left);               
            #endregion
            #region header step3
            // graphic[canvas] to draw : info value
            draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.testtimestamp), font_body, cupstyle_font, body_datetime_left);
            draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.sitename), font_body, cupstyle_font, body_site_left);
            draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.cablelabel), font_body, cupstyle_font, body_cablelabel_left);
            draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.cablename), font_body, cupstyle_font, body_cablename_left);

            // The five location rows form a chain. A row whose value contains "Unspecified" (a
            // case-sensitive substring test, so the value must not be null) prints nothing and
            // hands its slot to the next row, which moves up 15. For example, with building and
            // floor both unspecified, room lands at 147, rack at 162, panel at 177 and local SN at
            // 202.
            if (mpo_test_result.MpoTestInfo.commonMPOInfo.building.Contains("Unspecified"))
            {
                draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, title_building_left);
                draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, body_building_left);
                title_floor_left = title_building_left;
                body_floor_left = body_building_left;
            }
            else
            {
                // When the row is visible, the next row is placed one step below this row's
                // current slot, which may already have moved up.
                title_floor_left = new XRect(title_building_left.X, title_building_left.Y + title_building_left.Height + DH_VAL, DW_VAL, 0);
                body_floor_left = new XRect(title_floor_left.X + DW1_VAL, title_floor_left.Y, DW_VAL, 0);
                draw_graphic.DrawString(string.Format("{0} :", GlobalStrings.Context_Building), font_body, cupstyle_font, title_building_left);
                draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.building), font_body, cupstyle_font, body_building_left);
            }

            if (mpo_test_result.MpoTestInfo.commonMPOInfo.floor.Contains("Unspecified"))
            {
                draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, body_floor_left);
                draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, title_floor_left);
                title_room_left = title_floor_left;
                body_room_left = body_floor_left;
            }
            else
            {
                title_room_left = new XRect(title_floor_left.X, title_floor_left.Y + title_floor_left.Height + DH_VAL, DW_VAL, 0);
                body_room_left = new XRect(title_room_left.X + DW1_VAL, title_room_left.Y, DW_VAL, 0);
                draw_graphic.DrawString(string.Format("{0} :", GlobalStrings.Context_Floor), font_body, cupstyle_font, title_floor_left);
                draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.floor), font_body, cupstyle_font, body_floor_left);
            }

            if (mpo_test_result.MpoTestInfo.commonMPOInfo.room.Contains("Unspecified"))
            {
                draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, title_room_left);
                draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, body_room_left);
                title_rack_left = title_room_left;
                body_rack_left = body_room_left;
            }
            else
            {
                title_rack_left = new XRect(title_room_left.X, title_room_left.Y + title_room_left.Height + DH_VAL, DW_VAL, 0);
                body_rack_left = new XRect(title_rack_left.X + DW1_VAL, title_rack_left.Y, DW_VAL, 0);
                draw_graphic.DrawString(string.Format("{0} :", GlobalStrings.Context_Room), font_body, cupstyle_font, title_room_left);
                draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.room), font_body, cupstyle_font, body_room_left);
            }

            if (mpo_test_result.MpoTestInfo.commonMPOInfo.rack.Contains("Unspecified"))
            {
                draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, title_rack_left);
                draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, body_rack_left);
                title_panel_left = title_rack_left;
                body_panel_left = body_rack_left;
            }
            else
            {            
                title_panel_left = new XRect(title_rack_left.X, title_rack_left.Y + title_rack_left.Height + DH_VAL, DW_VAL, 0);
                body_panel_left = new XRect(title_panel_left.X + DW1_VAL, title_panel_left.Y, DW_VAL, 0);
                draw_graphic.DrawString(string.Format("{0} :", GlobalStrings.Context_Rack), font_body, cupstyle_font, title_rack_left);
                draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.rack), font_body, cupstyle_font, body_rack_left);
            }

            // The panel row feeds local SN. A collapsed panel gives local SN the panel's slot; a
            // visible panel puts local SN 25 below it, matching the default gap.
            if (mpo_test_result.MpoTestInfo.commonMPOInfo.panel.Contains("Unspecified"))
            {
                draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, body_panel_left);
                draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, title_panel_left);
                title_localsn_right = title_panel_left;
                body_localsn_right = body_panel_left;
            }
            else
            {
                title_localsn_right = new XRect(title_panel_left.X, title_panel_left.Y + title_panel_left.Height + DH_VAL + 10, DW_VAL, 0);
                body_localsn_right = new XRect(title_localsn_right.X + DW1_VAL, title_localsn_right.Y, DW_VAL, 0);
                draw_graphic.DrawString(string.Format("{0} :", GlobalStrings.Context_Panel), font_body, cupstyle_font, title_panel_left);
                draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.panel), font_body, cupstyle_font, body_panel_left);
            }

            // The remaining rows always print and follow local SN at 15-point steps. With nothing
            // collapsed they fall at cable type 247, local adapter 262, operator 277, wavelength
            // 292, selected channels 307, limit 322 and limit name 337.
            XRect title_cabletype = new XRect(title_localsn_right.X, title_localsn_right.Y + title_localsn_right.Height + DH_VAL, DW_VAL, 0);
            XRect body_cabletype = new XRect(title_cabletype.X + DW1_VAL, title_cabletype.Y, DW_VAL, 0);

            XRect title_localadapter = new XRect(title_cabletype.X, title_cabletype.Y + title_cabletype.Height + DH_VAL, DW_VAL, 0);
            XRect title_operator = new XRect(title_localadapter.X, title_localadapter.Y + title_localadapter.Height + DH_VAL, DW_VAL, 0);
            XRect title_wavelen = new XRect(title_operator.X, title_operator.Y + title_operator.Height + DH_VAL, DW_VAL, 0);
            XRect title_selectedch = new XRect(title_wavelen.X, title_wavelen.Y + title_wavelen.Height + DH_VAL, DW_VAL, 0);
            XRect title_limit = new XRect(title_selectedch.X, title_selectedch.Y + title_selectedch.Height + DH_VAL, DW_VAL, 0);
            XRect title_modelname = new XRect(title_limit.X, title_limit.Y + title_limit.Height + DH_VAL, DW_VAL, 0);
            XRect body_localadapter_right = new XRect(title_localadapter.X + DW1_VAL, title_localadapter.Y, DW_VAL, 0);
            XRect body_operator_right = new XRect(title_operator.X + DW1_VAL, title_operator.Y, DW_VAL, 0);
            XRect body_wavelen_right = new XRect(title_wavelen.X + DW1_VAL, title_wavelen.Y, DW_VAL, 0);
            XRect body_selchannels_right = new XRect(title_selectedch.X + DW1_VAL, title_selectedch.Y, DW_VAL, 0);
            XRect body_fiberlimit_right = new XRect(title_limit.X + DW1_VAL, title_limit.Y, DW_VAL, 0);
            XRect body_limitname_right = new XRect(title_modelname.X + DW1_VAL, title_modelname.Y, DW_VAL, 0);

            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Local_SN + " : "), font_body, cupstyle_font, title_localsn_right);
            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Cable_Type + " : "), font_body, cupstyle_font, title_cabletype);
            draw_graphic.DrawString(string.Format(GlobalStrings.Report_Local_Adapter + " : "), font_body, cupstyle_font, title_localadapter);
            draw_graphic.DrawString(string.Format(GlobalStrings.Context_Operator_Name + " : "), font_body, cupstyle_font, title_operator);
            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Wavelength + " : "), font_body, cupstyle_font, title_wavelen);
            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Selected_Channels + " : "), font_body, cupstyle_font, title_selectedch);
            // Two rows share the TestResult_Limit label: the first, marked "(dB)", shows the
            // numeric loss limit, and the second shows the limit name.
            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Limit + " (dB) : "), font_body, cupstyle_font, title_limit);
            draw_graphic.DrawString(string.Format(GlobalStrings.TestResult_Limit + " : "), font_body, cupstyle_font, title_modelname);

            // channel table : local channel, selection mark, remote channel
            int line_y = (int)title_locchannel_left.Y + 5;
            int local_ch_y = (int)title_locchannel_left.Y + 15;
            int remote_ch_y = (int)title_measureresult_left.Y + 15;

            Point line_from_pt = new Point((int)title_locchannel_left.X - 5, (int)title_locchannel_left.Y - 13);
            // The right edge of the table is 250 + 280 - 70 = 460, and the top border runs at y
            // 129, which is 13 above the column labels.
            Point line_to_pt = new Point((int)(title_locchannel_left.Width + title_measureresult_left.Width - 70), (int)title_locchannel_left.Y - 13);
            draw_graphic.DrawLine(pen, line_from_pt, line_to_pt);

            int channel_mask = 1;
            // Each entry of loss gets one table row, numbered from 1; ConnectionMap is read at the
            // same index, so it needs at least loss.Length entries.
            for (int ch_idx = 0; ch_idx < mpo_test_result.loss.Length; ch_idx++)
            {
                draw_graphic.DrawString(string.Format("{0}", ch_idx + 1), font_body, cupstyle_font, title_locchannel_left.X, local_ch_y);

                // Bit ch_idx of ChannelsUnderTest decides the mark column: a set bit prints
                // nothing and a clear bit prints "*". For example, ChannelsUnderTest 5 (binary
                // 101) with three channels marks only channel 2.
                int is_selected = mpo_test_result.MpoTestInfo.ChannelsUnderTest & channel_mask;
                if (is_selected > 0)
                {
                    draw_graphic.DrawString(string.Format("{0}", ""), font_body, cupstyle_font, title_remotechannel_left.X, local_ch_y);
                }
                else
                {
                    draw_graphic.DrawString(string.Format("{0}", "*"), font_body, cupstyle_font, title_remotechannel_left.X, local_ch_y);
                }
                // The mask is shifted left once per row so it stays aligned with ch_idx.
                channel_mask = channel_mask << 1;

                // ConnectionMap entries are zero-based and printed one-based, so an entry of 0
                // shows as 1. An entry of 15 prints "-" instead of a number.
                if (mpo_test_result.ConnectionMap[ch_idx] == 15)
                {
                    draw_graphic.DrawString(string.Format("{0}", "-"), font_body, cupstyle_font, title_measureresult_left.X, remote_ch_y);
                }
                else
                {
                    draw_graphic.DrawString(string.Format("{0}", mpo_test_result.ConnectionMap[ch_idx] + 1), font_body, cupstyle_font, title_measureresult_left.X, remote_ch_y);
                }

                // Each row's rule is drawn at line_y, 10 above that row's text, so the first rule
                // at 147 sits under the column labels.
                Point row_from_pt = new Point((int)title_locchannel_left.X - 5, line_y);
                Point row_to_pt = new Point((int)(title_locchannel_left.Width + title_measureresult_left.Width - 70), line_y);
                draw_graphic.DrawLine(pen, row_from_pt, row_to_pt);

                local_ch_y += 15;
                remote_ch_y += 15;
                line_y += 15;
            }

            // After the loop line_y is 147 + 15 times the channel count, for example 327 for
            // twelve channels; this closing rule is the table's bottom border.
            line_from_pt = new Point((int)title_locchannel_left.X - 5, line_y);
            line_to_pt = new Point((int)(title_locchannel_left.Width + title_measureresult_left.Width - 70), line_y);
            draw_graphic.DrawLine(pen, line_from_pt, line_to_pt);

            line_from_pt = new Point((int)title_locchannel_left.X - 5, (int)title_locchannel_left.Y - 13);
            // local_ch_y - 10 equals the final line_y, so the vertical rules at x 257, 357 and 460
            // run from the top border at 129 exactly down to the bottom border.
            line_to_pt = new Point((int)title_locchannel_left.X - 5, local_ch_y - 10);
            draw_graphic.DrawLine(pen, line_from_pt, line_to_pt);

            line_from_pt = new Point((int)title_measureresult_left.X - 5, (int)title_measureresult_left.Y - 13);
            line_to_pt = new Point((int)title_measureresult_left.X - 5, remote_ch_y - 10);
            draw_graphic.DrawLine(pen, line_from_pt, line_to_pt);

            line_from_pt = new Point((int)(title_locchannel_left.Width + title_measureresult_left.Width - 70), (int)title_measureresult_left.Y - 13);
            line_to_pt = new Point((int)(title_locchannel_left.Width + title_measureresult_left.Width - 70), remote_ch_y - 10);
            draw_graphic.DrawLine(pen, line_from_pt, line_to_pt);

            // polarity picture beside the channel table
            XRect polarity_rect = new XRect(title_measureresult_left.X + 100, title_measureresult_left.Y - 14, 120, 200);
            Image polarity_bmp = MPOPostProcessing.getFiberPolarityBmp(mpo_test_result);
            draw_graphic.DrawImage(polarity_bmp, polarity_rect);

            draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.localsn), font_body, cupstyle_font, body_localsn_right);
            draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.cableType), font_body, cupstyle_font, body_cabletype);
            draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.localprobename), font_body, cupstyle_font, body_localadapter_right);
            draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.operator_name), font_body, cupstyle_font, body_operator_right);
            // The wavelength value is fixed text and is not read from the result.
            draw_graphic.DrawString(string.Format("{0}", "850nm"), font_body, cupstyle_font, body_wavelen_right);
            string selch_result = MPOPostProcessing.getSelectedChannelString(mpo_test_result.MpoTestInfo.ChannelsUnderTest);
            // The last character of the selected-channel string is dropped, so the string needs at
            // least one character; an empty one makes Substring throw ArgumentOutOfRangeException.
            draw_graphic.DrawString(string.Format("{0}", selch_result.Substring(0, selch_result.Length -1)), font_body, cupstyle_font, body_selchannels_right); //selected 
            // LossLimit is divided by 100 and printed with two decimals under the dB label, so 150
            // prints as "1.50".
            draw_graphic.DrawString(string.Format("{0:0.00}", (float)(mpo_test_result.MpoTestInfo.LossLimit / 100f)), font_body, cupstyle_font, body_fiberlimit_right);
            draw_graphic.DrawString(string.Format("{0}", mpo_test_result.MpoTestInfo.commonMPOInfo.limitname), font_body, cupstyle_font, body_limitname_right);

            bool is_polarity = false;
            bool is_insloss = false;

            // The polarity and margin checks run only when the overall result is not PASS. For
            // PASS both flags stay false and the summary shows the pass text, and the same happens
            // for a non-PASS result that neither check flags.
            if (mpo_test_result.overallResult != eXport.Structure.CommonStructure.ResultType.PASS)
            {
                is_polarity = MPOPostProcessing.isMPOFailbyPolarity(mpo_test_result.ConnectionMap, mpo_test_result.ReferenceMap, mpo_test_result.MpoTestInfo.ChannelsUnderTest);
                is_insloss = MPOPostProcessing.isMPOFailbyMargin(mpo_test_result.loss, mpo_test_result.MpoTestInfo.LossLimit, mpo_test_result.MpoTestInfo.ChannelsUnderTest);
            }

            string fail_cause = string.Empty;
            // Causes are appended loss first, then polarity. When both fail the summary reads the
            // fail text + " - " + loss text + " - " + measured-polarity text.
            if (is_insloss) { fail_cause = " - " + GlobalStrings.TestResult_Loss; }
            if (is_polarity) { fail_cause = fail_cause + " - " + GlobalStrings.TestResult_Measured_Polarity; }


            if (is_polarity || is_insloss)
            {
                draw_graphic.DrawString(string.Format("{0}", GlobalStrings.TestResult_Fail + fail_cause), font_body, cupstyle_font, title_channel_left);
            }
            else
            {
                draw_graphic.DrawString(string.Format("{0}", GlobalStrings.TestResult_Pass), font_body, cupstyle_font, title_channel_left);
            }
                // The reference and connection method values go beside the polarity labels, at
                // (402,77) and (402,92).
                draw_graphic.DrawString(string.Format("{0}", mpo_test_result.ReferenceMethod), font_body, cupstyle_font, body_refer_polarity_left);
            draw_graphic.DrawString(string.Format("{0}", mpo_test_result.ConnectionMethod), font_body, cupstyle_font, body_measu_polarity_left);

            #endregion
            #region header step4                 
            // The icon and caption are picked from five ResultType values; any other value leaves
            // the status corner empty.
            if (mpo_test_result.overallResult == eXport.Structure.CommonStructure.ResultType.PASS)
            {
                draw_graphic.DrawImage((Image)(eXport.Properties.Resources.pass_report), okicon_logo);
                draw_graphic.DrawString(string.Format("{0}", GlobalStrings.TestResult_Pass), font_head, cupstyle_font, okicon_font, backAlignment);
            }

            else if (mpo_test_result.overallResult == eXport.Structure.CommonStructure.ResultType.FAIL)
            {
                draw_graphic.DrawImage((Image)(eXport.Properties.Resources.fail_report), okicon_logo);
                draw_graphic.DrawString(string.Format("{0}", GlobalStrings.TestResult_Fail), font_head, cupstyle_font, okicon_font, backAlignment);
            }
            else if (mpo_test_result.overallResult == ResultType.MFAI)
            {
                draw_graphic.DrawImage((Image)(eXport.Properties.Resources.star_fail_report), okicon_logo);
                draw_graphic.DrawString(string.Format("{0}", GlobalStrings.TestResult_Star_Fail), font_head, cupstyle_font, okicon_font, backAlignment);
            }
            else if (mpo_test_result.overallResult == ResultType.MPAS)
            {
                draw_graphic.DrawImage((Image)(eXport.Properties.Resources.star_pass_report), okicon_logo);
                draw_graphic.DrawString(string.Format("{0}", GlobalStrings.TestResult_Star_Pass), font_head, cupstyle_font, okicon_font, backAlignment);
            }
            else if (mpo_test_result.overallResult == ResultType.INFO)
            {
                draw_graphic.DrawImage((Image)(eXport.Properties.Resources.info_report), okicon_logo);
                draw_graphic.DrawString(string.Format("{0}", GlobalStrings.TestResult_Info), font_head, cupstyle_font, okicon_font, backAlignment);
            }

            // The logo's stored bytes are turned back into an image. A width-to-height ratio below
            // 1.2 fits it into a 32 by 32 frame, and a wider logo into 128 by 32; for example, a
            // 300 by 100 logo (ratio 3) uses the wide frame. Both sides are divided by the same
            // factor, so the logo keeps its proportions.
            if (Settings.Default.CompanyLogo != null)
            {
                Image bm = CompanyDetails.byteArrayToImage(CompanyDetails.objectToByteArray(Settings.Default.CompanyLogo.ToArray()));
                if((double)bm.Width /bm.Height < 1.2)
                {
                    double factor = getScalingFactorInFrame(bm.Width, bm.Height, 32, 32);
                    ellp_logo = new XRect(rect.X + ellip.Width, rect.Y + ellip.Height, bm.Width / factor, bm.Height / factor);
                }
                else
                {
                    double factor = getScalingFactorInFrame(bm.Width, bm.Height, 128, 32);
                    ellp_logo = new XRect(rect.X + ellip.Width, rect.Y + ellip.Height, bm.Width /factor , bm.Height / factor);
                }
                draw_graphic.DrawImage(bm, ellp_logo);
            }
            // The company name box is rebuilt from the final logo box. Without a logo it stays at
            // (37,27), beside the default 20 by 20 box.
            company_font = new XRect(ellp_logo.X + ellp_logo.Width, ellp_logo.Y + ellp_logo.Height / 2, 50, 0);
            draw_graphic.DrawString(Settings.Default.CompanyName, font_body, corporation_font, company_font);
            #endregion
            #endregion

            // Disposing ends drawing on this page's graphics object. PDFsharp allows only one live
            // XGraphics per page, so this must happen before any later drawing on the same page
            // opens another.
            draw_graphic.Dispose();
        }
        #endregion
    }
}
