/*
 * Starts a Windows Forms application and fills a large set of static fields of Module1 with fixed
 * integers, one field per method. Main runs the startup steps in a required order: the SafetyNet
 * call, the UI-thread exception handler, the visual-style and text-rendering defaults,
 * MapApplication setup, and then the message loop around a new MainFrame. FindMainFrame finds that
 * frame through the open-window list or the active window, and FindApplication reaches the
 * MapApplication through it, so both return null when no MainFrame is found. The InitConstant
 * methods read nothing and only write a literal, so they give the same result in any order and on
 * repeated calls. Later runs repeat earlier ones value for value: InitConstant321 to
 * InitConstant511 match InitConstant001 to InitConstant191, and InitConstant512 to InitConstant583
 * match InitConstant192 to InitConstant263.
 */
namespace nsGARNOTIA {
    using System;
    
    internal partial class Module1 {
        
        /// <summary>
        /// Opens the first run of setters, InitConstant001 to InitConstant191. Its first values
        /// climb from 36 with gaps (36, 38, 39, 40, 42), so a value cannot be worked out from a
        /// method's number and has to be read from its body.
        /// </summary>
        internal static void InitConstant001() {
            tq = 36;
        }
        
        internal static void InitConstant002() {
            // The run skips 37 here, going from 36 in InitConstant001 straight to 38, so
            // neighbouring setters do not always differ by one.
            tn = 38;
        }
        
        internal static void InitConstant003() {
            tk = 39;
        }
        
        internal static void InitConstant004() {
            ti = 40;
        }
        
        internal static void InitConstant005() {
            // The run skips 41 here, going from 40 in InitConstant004 to 42.
            tg = 42;
        }
        
        internal static void InitConstant006() {
            te = 43;
        }
        
        internal static void InitConstant007() {
            tc = 44;
        }
        
        internal static void InitConstant008() {
            ta = 45;
        }
        
        internal static void InitConstant009() {
            sy = 46;
        }
        
        internal static void InitConstant010() {
            sw = 47;
        }
        
        internal static void InitConstant011() {
            // From 42 up to 51 in InitConstant014 the values rise by exactly one per setter, with
            // no gaps.
            su = 48;
        }
        
        internal static void InitConstant012() {
            ss = 49;
        }
        
        internal static void InitConstant013() {
            sq = 50;
        }
        
        internal static void InitConstant014() {
            so = 51;
        }
        
        internal static void InitConstant015() {
            // The step from 51 to 55 is the first gap wider than one. The values that follow widen
            // further (57, 61, 65, 68) before rising by one again at 70, 71, 72.
            sm = 55;
        }
        
        internal static void InitConstant016() {
            sk = 57;
        }
        
        internal static void InitConstant017() {
            si = 61;
        }
        
        internal static void InitConstant018() {
            sg = 65;
        }
        
        internal static void InitConstant019() {
            se = 68;
        }
        
        internal static void InitConstant020() {
            sc = 70;
        }
        
        internal static void InitConstant021() {
            sa = 71;
        }
        
        internal static void InitConstant022() {
            ry = 72;
        }
        
        internal static void InitConstant023() {
            // Skips 73, going from 72 in InitConstant022 to 74. Another gap follows at 76 and 77,
            // and then the run rises by one from 80 to 85.
            rw = 74;
        }
        
        internal static void InitConstant024() {
            ru = 75;
        }
        
        internal static void InitConstant025() {
            rs = 78;
        }
        
        internal static void InitConstant026() {
            rq = 80;
        }
        
        internal static void InitConstant027() {
            ro = 81;
        }
        
        internal static void InitConstant028() {
            rm = 82;
        }
        
        internal static void InitConstant029() {
            rk = 83;
        }
        
        internal static void InitConstant030() {
            ri = 84;
        }
        
        internal static void InitConstant031() {
            rg = 85;
        }
        
        internal static void InitConstant032() {
            // Jumps from 85 in InitConstant031 to 123, then rises by one per setter up to 136 in
            // InitConstant045.
            re = 123;
        }
        
        internal static void InitConstant033() {
            rc = 124;
        }
        
        internal static void InitConstant034() {
            ra = 125;
        }
        
        internal static void InitConstant035() {
            qy = 126;
        }
        
        internal static void InitConstant036() {
            qw = 127;
        }
        
        internal static void InitConstant037() {
            qu = 128;
        }
        
        internal static void InitConstant038() {
            qs = 129;
        }
        
        internal static void InitConstant039() {
            qq = 130;
        }
        
        internal static void InitConstant040() {
            qo = 131;
        }
        
        internal static void InitConstant041() {
            qm = 132;
        }
        
        internal static void InitConstant042() {
            qk = 133;
        }
        
        internal static void InitConstant043() {
            qi = 134;
        }
        
        internal static void InitConstant044() {
            qg = 135;
        }
        
        internal static void InitConstant045() {
            qe = 136;
        }
        
        internal static void InitConstant046() {
            // Jumps again, from 136 to 160. The run then rises by one to 169, leaves out 170, and
            // ends this stretch at 173 in InitConstant058.
            qc = 160;
        }
        
        internal static void InitConstant047() {
            qa = 161;
        }
        
        internal static void InitConstant048() {
            py = 162;
        }
        
        internal static void InitConstant049() {
            pw = 163;
        }
        
        internal static void InitConstant050() {
            pu = 164;
        }
        
        internal static void InitConstant051() {
            ps = 165;
        }
        
        internal static void InitConstant052() {
            pq = 166;
        }
        
        internal static void InitConstant053() {
            po = 167;
        }
        
        internal static void InitConstant054() {
            pm = 168;
        }
        
        internal static void InitConstant055() {
            pk = 169;
        }
        
        internal static void InitConstant056() {
            // Sets 171 directly after 169 in InitConstant055, so 170 is the one value missing
            // between 160 and 173.
            pi = 171;
        }
        
        internal static void InitConstant057() {
            pg = 172;
        }
        
        internal static void InitConstant058() {
            pe = 173;
        }
        
        internal static void InitConstant059() {
            // Jumps to 254. The next setter gives 255, and the one after that gives 256, where the
            // run continues.
            pc = 254;
        }
        
        internal static void InitConstant060() {
            pa = 255;
        }
        
        internal static void InitConstant061() {
            // Sets oy to 256, the same number ow receives in InitConstant062. Two different names
            // hold equal values here, so code that tells them apart by value alone cannot do so.
            oy = 256;
        }
        
        internal static void InitConstant062() {
            ow = 256;
        }
        
        internal static void InitConstant063() {
            ou = 257;
        }
        
        internal static void InitConstant064() {
            os = 258;
        }
        
        internal static void InitConstant065() {
            // The name op breaks the two-letter stepping of its neighbours (ou, os, op, om). The
            // value still follows on by one from 258 in InitConstant064.
            op = 259;
        }
        
        internal static void InitConstant066() {
            om = 260;
        }
        
        internal static void InitConstant067() {
            ok = 261;
        }
        
        internal static void InitConstant068() {
            oi = 262;
        }
        
        internal static void InitConstant069() {
            og = 263;
        }
        
        internal static void InitConstant070() {
            // Sets oe to 265, and InitConstant071 gives oc the same 265. The value 264 is never
            // assigned in this run.
            oe = 265;
        }
        
        internal static void InitConstant071() {
            oc = 265;
        }
        
        internal static void InitConstant072() {
            // Breaks the ascending order: between 265 and 269 this setter stores 65535, which is
            // 2^16 − 1, the largest value an unsigned 16-bit number holds. Any code that treats
            // this run as sorted must allow for it.
            oa = 65535;
        }
        
        internal static void InitConstant073() {
            // Picks the ascending run up again at 269, three above the 265 given to oe and oc. 266
            // to 268 are never assigned.
            ny = 269;
        }
        
        internal static void InitConstant074() {
            nw = 270;
        }
        
        internal static void InitConstant075() {
            nu = 271;
        }
        
        internal static void InitConstant076() {
            // Sets ns to 271, the same value nu receives in InitConstant075. The run then rises by
            // one from 272 to 279 in InitConstant084.
            ns = 271;
        }
        
        internal static void InitConstant077() {
            nq = 272;
        }
        
        internal static void InitConstant078() {
            no = 273;
        }
        
        internal static void InitConstant079() {
            nm = 274;
        }
        
        internal static void InitConstant080() {
            nk = 275;
        }
        
        internal static void InitConstant081() {
            ni = 276;
        }
        
        internal static void InitConstant082() {
            ng = 277;
        }
        
        internal static void InitConstant083() {
            ne = 278;
        }
        
        internal static void InitConstant084() {
            nc = 279;
        }
        
        internal static void InitConstant085() {
            // Jumps from 279 to 287, then rises by one per setter up to 297 in InitConstant095.
            na = 287;
        }
        
        internal static void InitConstant086() {
            my = 288;
        }
        
        internal static void InitConstant087() {
            mw = 289;
        }
        
        internal static void InitConstant088() {
            mu = 290;
        }
        
        internal static void InitConstant089() {
            ms = 291;
        }
        
        internal static void InitConstant090() {
            mq = 292;
        }
        
        internal static void InitConstant091() {
            mo = 293;
        }
        
        internal static void InitConstant092() {
            mm = 294;
        }
        
        internal static void InitConstant093() {
            mk = 295;
        }
        
        internal static void InitConstant094() {
            mi = 296;
        }
        
        internal static void InitConstant095() {
            mg = 297;
        }
        
        internal static void InitConstant096() {
            // Jumps from 297 to 306, then rises by one up to 312 in InitConstant102.
            me = 306;
        }
        
        internal static void InitConstant097() {
            mc = 307;
        }
        
        internal static void InitConstant098() {
            ma = 308;
        }
        
        internal static void InitConstant099() {
            ly = 309;
        }
        
        internal static void InitConstant100() {
            lw = 310;
        }
        
        internal static void InitConstant101() {
            lu = 311;
        }
        
        internal static void InitConstant102() {
            ls = 312;
        }
        
        internal static void InitConstant103() {
            // Jumps from 312 to 481. It is followed by 32768 (2^15) and 1024 (2^10), so the last
            // three values of this stretch are not in order.
            lq = 481;
        }
        
        internal static void InitConstant104() {
            lo = 32768;
        }
        
        internal static void InitConstant105() {
            lm = 1024;
        }
        
        internal static void InitConstant106() {
            // Negative values begin here: −4, −6, −8, −16, −20, −21 and then −12. They neither
            // rise nor fall throughout.
            lk = -4;
        }
        
        internal static void InitConstant107() {
            li = -6;
        }
        
        internal static void InitConstant108() {
            lg = -8;
        }
        
        internal static void InitConstant109() {
            le = -16;
        }
        
        internal static void InitConstant110() {
            lc = -20;
        }
        
        internal static void InitConstant111() {
            la = -21;
        }
        
        internal static void InitConstant112() {
            ky = -12;
        }
        
        internal static void InitConstant113() {
            // A second negative run starts here and repeats part of the first, in the order −4,
            // −6, −8, −21, −12. It leaves out the −16 and −20 that le and lc hold.
            kw = -4;
        }
        
        internal static void InitConstant114() {
            ku = -6;
        }
        
        internal static void InitConstant115() {
            ks = -8;
        }
        
        internal static void InitConstant116() {
            kq = -21;
        }
        
        internal static void InitConstant117() {
            ko = -12;
        }
        
        internal static void InitConstant118() {
            // Starts a run of powers of two: 1, 2, 8, 32, 64, 128, 512, 2048, 4096, 8192, 16384,
            // up to InitConstant128. Each has exactly one bit set, so any OR of them can be split
            // back uniquely. 4, 16, 256 and 1024 are left out.
            km = 1;
        }
        
        internal static void InitConstant119() {
            kk = 2;
        }
        
        internal static void InitConstant120() {
            ki = 8;
        }
        
        internal static void InitConstant121() {
            kg = 32;
        }
        
        internal static void InitConstant122() {
            ke = 64;
        }
        
        internal static void InitConstant123() {
            kc = 128;
        }
        
        internal static void InitConstant124() {
            ka = 512;
        }
        
        internal static void InitConstant125() {
            jy = 2048;
        }
        
        internal static void InitConstant126() {
            jw = 4096;
        }
        
        internal static void InitConstant127() {
            ju = 8192;
        }
        
        internal static void InitConstant128() {
            js = 16384;
        }
        
        internal static void InitConstant129() {
            // Sets jq to 0. Zero has no bits set, so OR-ing it into a combination of the
            // neighbouring single-bit values leaves that combination unchanged.
            jq = 0;
        }
        
        internal static void InitConstant130() {
            // int.MinValue is −2147483648, the 32-bit pattern with only bit 31 set. Any value
            // OR-ed with it becomes negative, as the −2138570752 stored by InitConstant154 shows.
            jo = int.MinValue;
        }
        
        internal static void InitConstant131() {
            // From here through InitConstant137 the values fall by powers of two: 2^30, 2^29,
            // 2^28, 2^27, 2^26, 2^25, 2^24. Each holds one bit just below the bit 31 of jo.
            jm = 1073741824;
        }
        
        internal static void InitConstant132() {
            jk = 536870912;
        }
        
        internal static void InitConstant133() {
            ji = 268435456;
        }
        
        internal static void InitConstant134() {
            jg = 134217728;
        }
        
        internal static void InitConstant135() {
            je = 67108864;
        }
        
        internal static void InitConstant136() {
            jc = 33554432;
        }
        
        internal static void InitConstant137() {
            ja = 16777216;
        }
        
        internal static void InitConstant138() {
            // 12582912 is 8388608 + 4194304, the values the next two setters give iw and iu, so iy
            // has both of their bits set and equals iw | iu.
            iy = 12582912;
        }
        
        internal static void InitConstant139() {
            iw = 8388608;
        }
        
        internal static void InitConstant140() {
            iu = 4194304;
        }
        
        internal static void InitConstant141() {
            ir = 2097152;
        }
        
        internal static void InitConstant142() {
            // From iw down to ig the values fall one bit at a time, from 2^23 to 2^16. ir, at
            // 2^21, sits between iu and ip.
            ip = 1048576;
        }
        
        internal static void InitConstant143() {
            im = 524288;
        }
        
        internal static void InitConstant144() {
            ik = 262144;
        }
        
        internal static void InitConstant145() {
            ii = 131072;
        }
        
        internal static void InitConstant146() {
            ig = 65536;
        }
        
        internal static void InitConstant147() {
            // Sets ic to 131072, the same as ii in InitConstant145, and the next setter gives ia
            // 65536, the same as ig. The pair 2^17, 2^16 therefore appears twice in a row.
            ic = 131072;
        }
        
        internal static void InitConstant148() {
            ia = 65536;
        }
        
        internal static void InitConstant149() {
            // Sets hy to 0, like jq in InitConstant129.
            hy = 0;
        }
        
        internal static void InitConstant150() {
            // 536870912 is 2^29, the value jk also gets in InitConstant132. The next setter gives
            // hu 262144 (2^18), the value ik also gets.
            hw = 536870912;
        }
        
        internal static void InitConstant151() {
            hu = 262144;
        }
        
        internal static void InitConstant152() {
            // 13565952 is 12582912 + 524288 + 262144 + 131072 + 65536, the sum of the values of
            // iy, im, ik, ii and ig. Because these bits do not overlap, the sum is the same as
            // OR-ing them. InitConstant153 gives hq the same number.
            hs = 13565952;
        }
        
        internal static void InitConstant153() {
            hq = 13565952;
        }
        
        internal static void InitConstant154() {
            // As a 32-bit pattern, −2138570752 is int.MinValue + 8388608 + 524288, that is jo | iw
            // | im. Worked: −2147483648 + 8912896 = −2138570752. The value is negative only
            // because bit 31 is set.
            ho = -2138570752;
        }
        
        internal static void InitConstant155() {
            // Sets hm to 2^30, the same as jm in InitConstant131.
            hm = 1073741824;
        }
        
        internal static void InitConstant156() {
            // Starts another run of single-bit values: 1, 4, 8, 16, 32, 64, 128, 256, 512, 1024,
            // 4096, up to InitConstant166. 2 and 2048 are not in it.
            hk = 1;
        }
        
        internal static void InitConstant157() {
            hi = 4;
        }
        
        internal static void InitConstant158() {
            hg = 8;
        }
        
        internal static void InitConstant159() {
            he = 16;
        }
        
        internal static void InitConstant160() {
            hc = 32;
        }
        
        internal static void InitConstant161() {
            ha = 64;
        }
        
        internal static void InitConstant162() {
            gy = 128;
        }
        
        internal static void InitConstant163() {
            gw = 256;
        }
        
        internal static void InitConstant164() {
            gu = 512;
        }
        
        internal static void InitConstant165() {
            gs = 1024;
        }
        
        internal static void InitConstant166() {
            gq = 4096;
        }
        
        internal static void InitConstant167() {
            // Sets go to 0. This run alternates zeros with single bits (0, 8192, 0, 16384, 0)
            // before it goes on with 65536, 131072 and 262144.
            go = 0;
        }
        
        internal static void InitConstant168() {
            gm = 8192;
        }
        
        internal static void InitConstant169() {
            gk = 0;
        }
        
        internal static void InitConstant170() {
            gi = 16384;
        }
        
        internal static void InitConstant171() {
            gg = 0;
        }
        
        internal static void InitConstant172() {
            ge = 65536;
        }
        
        internal static void InitConstant173() {
            gc = 131072;
        }
        
        internal static void InitConstant174() {
            ga = 262144;
        }
        
        internal static void InitConstant175() {
            // 768 is 512 + 256, the values of gu and gw, so fy carries both of those bits.
            fy = 768;
        }
        
        internal static void InitConstant176() {
            // 392 is 256 + 128 + 8, the values of gw, gy and hg. fw is their OR, since the three
            // bits do not overlap.
            fw = 392;
        }
        
        internal static void InitConstant177() {
            // Resumes single-bit values: 2^19, 2^20 and then 2^22 in InitConstant179, skipping
            // 2^21.
            fu = 524288;
        }
        
        internal static void InitConstant178() {
            fs = 1048576;
        }
        
        internal static void InitConstant179() {
            fq = 4194304;
        }
        
        internal static void InitConstant180() {
            fo = 61536;
        }
        
        internal static void InitConstant181() {
            fm = 61455;
        }
        
        internal static void InitConstant182() {
            // Sets fk to 0. It is followed by 1024, then 2048 twice (fg and fe), then 2 and 256.
            fk = 0;
        }
        
        internal static void InitConstant183() {
            fi = 1024;
        }
        
        internal static void InitConstant184() {
            fg = 2048;
        }
        
        internal static void InitConstant185() {
            fe = 2048;
        }
        
        internal static void InitConstant186() {
            fc = 2;
        }
        
        internal static void InitConstant187() {
            fa = 256;
        }
        
        internal static void InitConstant188() {
            // ey, ev, et and er get 1, 2, 4 and 8, four adjacent bits. Any combination of them
            // lies between 0 and 15; for example, ey | er is 9.
            ey = 1;
        }
        
        internal static void InitConstant189() {
            ev = 2;
        }
        
        internal static void InitConstant190() {
            et = 4;
        }
        
        internal static void InitConstant191() {
            er = 8;
        }

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded COM apartment, for features such
        /// as the clipboard, drag-and-drop and common dialogs, so Main carries this attribute.
        /// </summary>
        [global::System.STAThreadAttribute()]
        internal static global::System.Int32 Main(global::System.String[] args) {
            // Runs before any other startup step, so whatever it sets up is in place before the
            // exception handler is attached and before any window exists.
            SafetyNet.Initialize();
            // Exceptions thrown on the UI thread while the message loop runs are sent to
            // UnhandledExceptions.OnUnhandled instead of the default Windows Forms error dialog.
            // The handler has to be attached before Application.Run to cover the first window.
            // Exceptions on other threads do not come through this event.
            global::System.Windows.Forms.Application.ThreadException += new global::System.Threading.ThreadExceptionEventHandler(UnhandledExceptions.OnUnhandled);
            // Has to run before any control is created; controls created earlier keep the old,
            // unthemed look.
            global::System.Windows.Forms.Application.EnableVisualStyles();
            // Chooses GDI text rendering (TextRenderer) as the default for controls. This call
            // throws InvalidOperationException once any window has been created, which is why it
            // comes before MapApplication setup and before the MainFrame is built.
            global::System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Runs after the process-wide Windows Forms settings and before the MainFrame is
            // constructed on the next line, so that setup is finished before the frame's
            // constructor runs.
            MapApplication.InitializeApplication();
            // Blocks in the message loop on this thread until the new MainFrame closes. Closing
            // that frame ends the loop even if other forms are still open.
            global::System.Windows.Forms.Application.Run(new MainFrame());
            // Returns 0 whatever happened in the loop. Exceptions handled through ThreadException
            // do not change the exit code.
            return 0;
        }

        // Returns the first open window if it is the main frame, otherwise the active window as a main frame.
        internal static MainFrame FindMainFrame() {
            // The Count check comes first because indexing OpenForms at 0 on an empty collection
            // throws instead of returning null.
            if ((global::System.Windows.Forms.Application.OpenForms.Count > 0)) {
                // The as cast yields null, without throwing, when the first open form is some
                // other type, such as a dialog. In that case the active form is tried next.
                MainFrame frame = (global::System.Windows.Forms.Application.OpenForms[0] as MainFrame);
                if ((frame != null)) {
                    return frame;
                }
            }
            // Form.ActiveForm is null when none of this application's forms has focus, so this
            // line can return null even while the MainFrame is open. Callers have to check the
            // result.
            return (global::System.Windows.Forms.Form.ActiveForm as MainFrame);
        }
        
        // Returns the application object of the main frame, if there is one.
        internal static MapApplication FindApplication() {
            // Depends entirely on FindMainFrame, so it fails to find the application in the same
            // cases: no open forms, or a first and active form that are not a MainFrame.
            MainFrame frame = Module1.FindMainFrame();
            if ((frame != null)) {
                return frame.Application;
            }
            // A null result means no MainFrame was found, not that the frame has no application.
            // Callers cannot tell these two cases apart from this method alone.
            return null;
        }
        
        /// <summary>
        /// Starts the second run, InitConstant192 to InitConstant235, where each value is the
        /// method number minus 192. Worked: InitConstant200 sets bbr to 200 − 192 = 8, and
        /// InitConstant235 sets ayz to 43.
        /// </summary>
        internal static void InitConstant192() {
            bch = 0;
        }
        
        internal static void InitConstant193() {
            bcf = 1;
        }
        
        internal static void InitConstant194() {
            bcd = 2;
        }
        
        internal static void InitConstant195() {
            bcb = 3;
        }
        
        internal static void InitConstant196() {
            bbz = 4;
        }
        
        internal static void InitConstant197() {
            bbx = 5;
        }
        
        internal static void InitConstant198() {
            bbv = 6;
        }
        
        internal static void InitConstant199() {
            bbt = 7;
        }
        
        internal static void InitConstant200() {
            bbr = 8;
        }
        
        internal static void InitConstant201() {
            bbp = 9;
        }
        
        internal static void InitConstant202() {
            bbn = 10;
        }
        
        internal static void InitConstant203() {
            bbl = 11;
        }
        
        internal static void InitConstant204() {
            bbj = 12;
        }
        
        internal static void InitConstant205() {
            bbh = 13;
        }
        
        internal static void InitConstant206() {
            bbf = 14;
        }
        
        internal static void InitConstant207() {
            bbd = 15;
        }
        
        /// <summary>
        /// Sets bbb to 16, halfway through this run of consecutive values; the
        /// method-number-minus-192 rule still holds here (208 − 192 = 16).
        /// </summary>
        internal static void InitConstant208() {
            bbb = 16;
        }
        
        internal static void InitConstant209() {
            baz = 17;
        }
        
        internal static void InitConstant210() {
            bax = 18;
        }
        
        internal static void InitConstant211() {
            bav = 19;
        }
        
        internal static void InitConstant212() {
            bat = 20;
        }
        
        internal static void InitConstant213() {
            bar = 21;
        }
        
        internal static void InitConstant214() {
            bap = 22;
        }
        
        internal static void InitConstant215() {
            ban = 23;
        }
        
        internal static void InitConstant216() {
            bal = 24;
        }
        
        internal static void InitConstant217() {
            baj = 25;
        }
        
        internal static void InitConstant218() {
            bah = 26;
        }
        
        internal static void InitConstant219() {
            baf = 27;
        }
        
        internal static void InitConstant220() {
            bad = 28;
        }
        
        internal static void InitConstant221() {
            bab = 29;
        }
        
        internal static void InitConstant222() {
            azz = 30;
        }
        
        internal static void InitConstant223() {
            azx = 31;
        }
        
        /// <summary>
        /// Sets azv to 32. The same value comes back later for ayt in InitConstant238, so these two
        /// names share one value.
        /// </summary>
        internal static void InitConstant224() {
            azv = 32;
        }
        
        internal static void InitConstant225() {
            azt = 33;
        }
        
        internal static void InitConstant226() {
            azr = 34;
        }
        
        internal static void InitConstant227() {
            azp = 35;
        }
        
        internal static void InitConstant228() {
            azn = 36;
        }
        
        internal static void InitConstant229() {
            azl = 37;
        }
        
        internal static void InitConstant230() {
            azj = 38;
        }
        
        internal static void InitConstant231() {
            azh = 39;
        }
        
        internal static void InitConstant232() {
            azf = 40;
        }
        
        internal static void InitConstant233() {
            azd = 41;
        }
        
        internal static void InitConstant234() {
            azb = 42;
        }
        
        internal static void InitConstant235() {
            ayz = 43;
        }
        
        internal static void InitConstant236() {
            // After 43 the run steps back to 7, 8, 32 and 33, values already given to bbt, bbr,
            // azv and azt earlier in this run. It then resumes at 44 in InitConstant240.
            ayx = 7;
        }
        
        internal static void InitConstant237() {
            ayv = 8;
        }
        
        internal static void InitConstant238() {
            ayt = 32;
        }
        
        internal static void InitConstant239() {
            ayr = 33;
        }
        
        internal static void InitConstant240() {
            // Resumes the consecutive values at 44 and rises by one per setter to 63 in
            // InitConstant259.
            ayp = 44;
        }
        
        internal static void InitConstant241() {
            ayn = 45;
        }
        
        internal static void InitConstant242() {
            ayl = 46;
        }
        
        internal static void InitConstant243() {
            ayj = 47;
        }
        
        internal static void InitConstant244() {
            ayh = 48;
        }
        
        internal static void InitConstant245() {
            ayf = 49;
        }
        
        internal static void InitConstant246() {
            ayd = 50;
        }
        
        internal static void InitConstant247() {
            ayb = 51;
        }
        
        internal static void InitConstant248() {
            axz = 52;
        }
        
        internal static void InitConstant249() {
            axx = 53;
        }
        
        internal static void InitConstant250() {
            axv = 54;
        }
        
        internal static void InitConstant251() {
            axt = 55;
        }
        
        internal static void InitConstant252() {
            axr = 56;
        }
        
        internal static void InitConstant253() {
            axp = 57;
        }
        
        internal static void InitConstant254() {
            axn = 58;
        }
        
        internal static void InitConstant255() {
            axl = 59;
        }
        
        internal static void InitConstant256() {
            axj = 60;
        }
        
        internal static void InitConstant257() {
            axh = 61;
        }
        
        internal static void InitConstant258() {
            axf = 62;
        }
        
        internal static void InitConstant259() {
            axd = 63;
        }
        
        internal static void InitConstant260() {
            // Skips 64, 65 and 66, then rises by one from 67 up to 84 in InitConstant277.
            axb = 67;
        }
        
        internal static void InitConstant261() {
            awz = 68;
        }
        
        internal static void InitConstant262() {
            awx = 69;
        }
        
        internal static void InitConstant263() {
            awv = 70;
        }
        
        internal static void InitConstant264() {
            awt = 71;
        }
        
        internal static void InitConstant265() {
            awr = 72;
        }
        
        internal static void InitConstant266() {
            awp = 73;
        }
        
        internal static void InitConstant267() {
            awn = 74;
        }
        
        internal static void InitConstant268() {
            awl = 75;
        }
        
        internal static void InitConstant269() {
            awj = 76;
        }
        
        internal static void InitConstant270() {
            awh = 77;
        }
        
        internal static void InitConstant271() {
            awf = 78;
        }
        
        internal static void InitConstant272() {
            awd = 79;
        }
        
        internal static void InitConstant273() {
            awb = 80;
        }
        
        internal static void InitConstant274() {
            avz = 81;
        }
        
        internal static void InitConstant275() {
            avx = 82;
        }
        
        internal static void InitConstant276() {
            avv = 83;
        }
        
        internal static void InitConstant277() {
            avt = 84;
        }
        
        internal static void InitConstant278() {
            // Skips 85, then runs 86 to 89, skips 90, and ends at 92 in InitConstant283.
            avr = 86;
        }
        
        internal static void InitConstant279() {
            avp = 87;
        }
        
        internal static void InitConstant280() {
            avn = 88;
        }
        
        internal static void InitConstant281() {
            avl = 89;
        }
        
        internal static void InitConstant282() {
            avj = 91;
        }
        
        internal static void InitConstant283() {
            avh = 92;
        }
        
        internal static void InitConstant284() {
            // Sets avf to 4096 (2^12). The next three setters give 8192, 8193 and 8194, which are
            // 2^13 and the two numbers just above it.
            avf = 4096;
        }
        
        internal static void InitConstant285() {
            avd = 8192;
        }
        
        internal static void InitConstant286() {
            avb = 8193;
        }
        
        internal static void InitConstant287() {
            auz = 8194;
        }
        
        internal static void InitConstant288() {
            // Starts a run from 0 that rises mostly by one up to 35 in InitConstant320. The values
            // 4, 9, 23 and 25 are never assigned in it.
            aux = 0;
        }
        
        internal static void InitConstant289() {
            auv = 1;
        }
        
        internal static void InitConstant290() {
            aut = 2;
        }
        
        internal static void InitConstant291() {
            aur = 3;
        }
        
        internal static void InitConstant292() {
            // Jumps from 3 to 5; 4 is the first value this run leaves out.
            aup = 5;
        }
        
        internal static void InitConstant293() {
            aun = 6;
        }
        
        internal static void InitConstant294() {
            aul = 7;
        }
        
        internal static void InitConstant295() {
            auj = 8;
        }
        
        internal static void InitConstant296() {
            // Jumps from 8 to 10, leaving out 9.
            auh = 10;
        }
        
        internal static void InitConstant297() {
            auf = 11;
        }
        
        internal static void InitConstant298() {
            aud = 12;
        }
        
        internal static void InitConstant299() {
            aub = 13;
        }
        
        internal static void InitConstant300() {
            atz = 14;
        }
        
        internal static void InitConstant301() {
            atx = 15;
        }
        
        internal static void InitConstant302() {
            atv = 16;
        }
        
        internal static void InitConstant303() {
            att = 17;
        }
        
        internal static void InitConstant304() {
            // Sets 19. The next two setters give 22 and then 18, so this part of the run is not in
            // ascending order.
            atr = 19;
        }
        
        internal static void InitConstant305() {
            atp = 22;
        }
        
        internal static void InitConstant306() {
            // Sets atn to 18, which is lower than the 19 and 22 just before it. The next setters
            // give 20, 21 and 24.
            atn = 18;
        }
        
        internal static void InitConstant307() {
            atl = 20;
        }
        
        internal static void InitConstant308() {
            atj = 21;
        }
        
        internal static void InitConstant309() {
            ath = 24;
        }
        
        internal static void InitConstant310() {
            // Sets atf to 26, and the next setter gives atd the same 26. 25 is skipped just before
            // this.
            atf = 26;
        }
        
        internal static void InitConstant311() {
            atd = 26;
        }
        
        internal static void InitConstant312() {
            atb = 27;
        }
        
        internal static void InitConstant313() {
            asz = 28;
        }
        
        internal static void InitConstant314() {
            asx = 29;
        }
        
        internal static void InitConstant315() {
            asv = 30;
        }
        
        internal static void InitConstant316() {
            ast = 31;
        }
        
        internal static void InitConstant317() {
            asr = 32;
        }
        
        internal static void InitConstant318() {
            asp = 33;
        }
        
        internal static void InitConstant319() {
            asn = 34;
        }
        
        internal static void InitConstant320() {
            asl = 35;
        }
        
        internal static void InitConstant321() {
            // From here through InitConstant511 each value equals the one set by the setter
            // numbered 320 lower. For example, asj gets 36 like tq in InitConstant001, and amv
            // gets 65535 like oa in InitConstant072. It also carries on directly from asl = 35.
            asj = 36;
        }
        
        internal static void InitConstant322() {
            ash = 38;
        }
        
        internal static void InitConstant323() {
            asf = 39;
        }
        
        internal static void InitConstant324() {
            asd = 40;
        }
        
        internal static void InitConstant325() {
            asb = 42;
        }
        
        internal static void InitConstant326() {
            arz = 43;
        }
        
        internal static void InitConstant327() {
            arx = 44;
        }
        
        internal static void InitConstant328() {
            arv = 45;
        }
        
        internal static void InitConstant329() {
            art = 46;
        }
        
        internal static void InitConstant330() {
            arr = 47;
        }
        
        internal static void InitConstant331() {
            arp = 48;
        }
        
        internal static void InitConstant332() {
            arn = 49;
        }
        
        internal static void InitConstant333() {
            arl = 50;
        }
        
        internal static void InitConstant334() {
            arj = 51;
        }
        
        internal static void InitConstant335() {
            // Matches sm in InitConstant015: the first gap wider than one (51 to 55) reappears
            // here.
            arh = 55;
        }
        
        internal static void InitConstant336() {
            are = 57;
        }
        
        internal static void InitConstant337() {
            arc = 61;
        }
        
        internal static void InitConstant338() {
            ara = 65;
        }
        
        internal static void InitConstant339() {
            aqy = 68;
        }
        
        internal static void InitConstant340() {
            aqw = 70;
        }
        
        internal static void InitConstant341() {
            aqu = 71;
        }
        
        internal static void InitConstant342() {
            aqs = 72;
        }
        
        internal static void InitConstant343() {
            aqq = 74;
        }
        
        internal static void InitConstant344() {
            aqo = 75;
        }
        
        internal static void InitConstant345() {
            aqm = 78;
        }
        
        internal static void InitConstant346() {
            aqk = 80;
        }
        
        internal static void InitConstant347() {
            aqi = 81;
        }
        
        internal static void InitConstant348() {
            aqg = 82;
        }
        
        internal static void InitConstant349() {
            aqe = 83;
        }
        
        internal static void InitConstant350() {
            aqc = 84;
        }
        
        internal static void InitConstant351() {
            aqa = 85;
        }
        
        internal static void InitConstant352() {
            // Matches re in InitConstant032: a jump from 85 to 123, then one-by-one steps to 136.
            apy = 123;
        }
        
        internal static void InitConstant353() {
            apw = 124;
        }
        
        internal static void InitConstant354() {
            apu = 125;
        }
        
        internal static void InitConstant355() {
            aps = 126;
        }
        
        internal static void InitConstant356() {
            apq = 127;
        }
        
        internal static void InitConstant357() {
            apo = 128;
        }
        
        internal static void InitConstant358() {
            apm = 129;
        }
        
        internal static void InitConstant359() {
            apk = 130;
        }
        
        internal static void InitConstant360() {
            api = 131;
        }
        
        internal static void InitConstant361() {
            apg = 132;
        }
        
        internal static void InitConstant362() {
            ape = 133;
        }
        
        internal static void InitConstant363() {
            apc = 134;
        }
        
        internal static void InitConstant364() {
            apa = 135;
        }
        
        internal static void InitConstant365() {
            aoy = 136;
        }
        
        internal static void InitConstant366() {
            // Matches qc in InitConstant046: a jump to 160, then one-by-one steps with 170 left
            // out.
            aow = 160;
        }
        
        internal static void InitConstant367() {
            aou = 161;
        }
        
        internal static void InitConstant368() {
            aos = 162;
        }
        
        internal static void InitConstant369() {
            aoq = 163;
        }
        
        internal static void InitConstant370() {
            aoo = 164;
        }
        
        internal static void InitConstant371() {
            aom = 165;
        }
        
        internal static void InitConstant372() {
            aok = 166;
        }
        
        internal static void InitConstant373() {
            aoi = 167;
        }
        
        internal static void InitConstant374() {
            aog = 168;
        }
        
        internal static void InitConstant375() {
            aoe = 169;
        }
        
        internal static void InitConstant376() {
            aoc = 171;
        }
        
        internal static void InitConstant377() {
            aoa = 172;
        }
        
        internal static void InitConstant378() {
            any = 173;
        }
        
        internal static void InitConstant379() {
            anw = 254;
        }
        
        internal static void InitConstant380() {
            anu = 255;
        }
        
        internal static void InitConstant381() {
            // Sets ans to 256, and the next setter gives anq the same, as with oy and ow.
            ans = 256;
        }
        
        internal static void InitConstant382() {
            anq = 256;
        }
        
        internal static void InitConstant383() {
            ano = 257;
        }
        
        internal static void InitConstant384() {
            anm = 258;
        }
        
        internal static void InitConstant385() {
            ank = 259;
        }
        
        internal static void InitConstant386() {
            ani = 260;
        }
        
        internal static void InitConstant387() {
            ang = 261;
        }
        
        internal static void InitConstant388() {
            ane = 262;
        }
        
        internal static void InitConstant389() {
            anb = 263;
        }
        
        internal static void InitConstant390() {
            amz = 265;
        }
        
        internal static void InitConstant391() {
            amx = 265;
        }
        
        internal static void InitConstant392() {
            // Sets amv to 65535, which sits between 265 and 269 and breaks the ascending order,
            // exactly like oa in InitConstant072.
            amv = 65535;
        }
        
        internal static void InitConstant393() {
            amt = 269;
        }
        
        internal static void InitConstant394() {
            amr = 270;
        }
        
        internal static void InitConstant395() {
            amp = 271;
        }
        
        internal static void InitConstant396() {
            amn = 271;
        }
        
        internal static void InitConstant397() {
            aml = 272;
        }
        
        internal static void InitConstant398() {
            amj = 273;
        }
        
        internal static void InitConstant399() {
            amh = 274;
        }
        
        internal static void InitConstant400() {
            amf = 275;
        }
        
        internal static void InitConstant401() {
            amd = 276;
        }
        
        internal static void InitConstant402() {
            amb = 277;
        }
        
        internal static void InitConstant403() {
            alz = 278;
        }
        
        internal static void InitConstant404() {
            alx = 279;
        }
        
        internal static void InitConstant405() {
            alv = 287;
        }
        
        internal static void InitConstant406() {
            alt = 288;
        }
        
        internal static void InitConstant407() {
            alr = 289;
        }
        
        internal static void InitConstant408() {
            alp = 290;
        }
        
        internal static void InitConstant409() {
            aln = 291;
        }
        
        internal static void InitConstant410() {
            all = 292;
        }
        
        internal static void InitConstant411() {
            alj = 293;
        }
        
        internal static void InitConstant412() {
            alh = 294;
        }
        
        internal static void InitConstant413() {
            alf = 295;
        }
        
        internal static void InitConstant414() {
            ald = 296;
        }
        
        internal static void InitConstant415() {
            alb = 297;
        }
        
        internal static void InitConstant416() {
            akz = 306;
        }
        
        internal static void InitConstant417() {
            akx = 307;
        }
        
        internal static void InitConstant418() {
            akv = 308;
        }
        
        internal static void InitConstant419() {
            akt = 309;
        }
        
        internal static void InitConstant420() {
            akr = 310;
        }
        
        internal static void InitConstant421() {
            akp = 311;
        }
        
        internal static void InitConstant422() {
            akn = 312;
        }
        
        internal static void InitConstant423() {
            // Matches lq in InitConstant103: 481, then 32768 and 1024, out of order.
            akl = 481;
        }
        
        internal static void InitConstant424() {
            akj = 32768;
        }
        
        internal static void InitConstant425() {
            akh = 1024;
        }
        
        internal static void InitConstant426() {
            // Starts the negative values −4, −6, −8, −16, −20, −21, −12, followed by the shorter
            // repeat −4, −6, −8, −21, −12, as in InitConstant106 to InitConstant117.
            akf = -4;
        }
        
        internal static void InitConstant427() {
            akd = -6;
        }
        
        internal static void InitConstant428() {
            akb = -8;
        }
        
        internal static void InitConstant429() {
            ajz = -16;
        }
        
        internal static void InitConstant430() {
            ajx = -20;
        }
        
        internal static void InitConstant431() {
            ajv = -21;
        }
        
        internal static void InitConstant432() {
            ajt = -12;
        }
        
        internal static void InitConstant433() {
            ajr = -4;
        }
        
        internal static void InitConstant434() {
            ajp = -6;
        }
        
        internal static void InitConstant435() {
            ajn = -8;
        }
        
        internal static void InitConstant436() {
            ajl = -21;
        }
        
        internal static void InitConstant437() {
            ajj = -12;
        }
        
        internal static void InitConstant438() {
            // Starts the single-bit run 1, 2, 8, 32, 64, 128, 512, 2048, 4096, 8192, 16384,
            // matching km through js.
            ajh = 1;
        }
        
        internal static void InitConstant439() {
            ajf = 2;
        }
        
        internal static void InitConstant440() {
            ajd = 8;
        }
        
        internal static void InitConstant441() {
            ajb = 32;
        }
        
        internal static void InitConstant442() {
            aiz = 64;
        }
        
        internal static void InitConstant443() {
            aix = 128;
        }
        
        internal static void InitConstant444() {
            aiv = 512;
        }
        
        internal static void InitConstant445() {
            ait = 2048;
        }
        
        internal static void InitConstant446() {
            air = 4096;
        }
        
        internal static void InitConstant447() {
            aip = 8192;
        }
        
        internal static void InitConstant448() {
            ain = 16384;
        }
        
        internal static void InitConstant449() {
            ail = 0;
        }
        
        internal static void InitConstant450() {
            // Only bit 31 is set, so values OR-ed with aij, such as agn in InitConstant474, come
            // out negative.
            aij = int.MinValue;
        }
        
        internal static void InitConstant451() {
            aih = 1073741824;
        }
        
        internal static void InitConstant452() {
            aif = 536870912;
        }
        
        internal static void InitConstant453() {
            aid = 268435456;
        }
        
        internal static void InitConstant454() {
            aib = 134217728;
        }
        
        internal static void InitConstant455() {
            ahz = 67108864;
        }
        
        internal static void InitConstant456() {
            ahx = 33554432;
        }
        
        internal static void InitConstant457() {
            ahv = 16777216;
        }
        
        internal static void InitConstant458() {
            // 12582912 is ahr + ahp (8388608 + 4194304), the values the next two setters give,
            // just as iy relates to iw and iu.
            aht = 12582912;
        }
        
        internal static void InitConstant459() {
            ahr = 8388608;
        }
        
        internal static void InitConstant460() {
            ahp = 4194304;
        }
        
        internal static void InitConstant461() {
            ahn = 2097152;
        }
        
        internal static void InitConstant462() {
            ahl = 1048576;
        }
        
        internal static void InitConstant463() {
            ahj = 524288;
        }
        
        internal static void InitConstant464() {
            ahh = 262144;
        }
        
        internal static void InitConstant465() {
            ahf = 131072;
        }
        
        internal static void InitConstant466() {
            ahd = 65536;
        }
        
        internal static void InitConstant467() {
            // Repeats 131072 and then 65536, the same pair ahf and ahd already hold, mirroring ic
            // and ia.
            ahb = 131072;
        }
        
        internal static void InitConstant468() {
            agz = 65536;
        }
        
        internal static void InitConstant469() {
            agx = 0;
        }
        
        internal static void InitConstant470() {
            agv = 536870912;
        }
        
        internal static void InitConstant471() {
            agt = 262144;
        }
        
        internal static void InitConstant472() {
            // 13565952 is the OR of aht, ahj, ahh, ahf and ahd (12582912 + 524288 + 262144 +
            // 131072 + 65536). The next setter gives agp the same number.
            agr = 13565952;
        }
        
        internal static void InitConstant473() {
            agp = 13565952;
        }
        
        internal static void InitConstant474() {
            // −2138570752 is aij | ahr | ahj as a 32-bit pattern: −2147483648 + 8388608 + 524288.
            agn = -2138570752;
        }
        
        internal static void InitConstant475() {
            agl = 1073741824;
        }
        
        internal static void InitConstant476() {
            // Starts the run 1, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 4096, which leaves out 2
            // and 2048, as hk through gq do.
            agj = 1;
        }
        
        internal static void InitConstant477() {
            agh = 4;
        }
        
        internal static void InitConstant478() {
            agf = 8;
        }
        
        internal static void InitConstant479() {
            agd = 16;
        }
        
        internal static void InitConstant480() {
            agb = 32;
        }
        
        internal static void InitConstant481() {
            afz = 64;
        }
        
        internal static void InitConstant482() {
            afx = 128;
        }
        
        internal static void InitConstant483() {
            afv = 256;
        }
        
        internal static void InitConstant484() {
            aft = 512;
        }
        
        internal static void InitConstant485() {
            afr = 1024;
        }
        
        internal static void InitConstant486() {
            afp = 4096;
        }
        
        internal static void InitConstant487() {
            // Zeros alternate with single bits here (0, 8192, 0, 16384, 0), as in InitConstant167
            // to InitConstant171.
            afn = 0;
        }
        
        internal static void InitConstant488() {
            afl = 8192;
        }
        
        internal static void InitConstant489() {
            afj = 0;
        }
        
        internal static void InitConstant490() {
            afh = 16384;
        }
        
        internal static void InitConstant491() {
            aff = 0;
        }
        
        internal static void InitConstant492() {
            afd = 65536;
        }
        
        internal static void InitConstant493() {
            afb = 131072;
        }
        
        internal static void InitConstant494() {
            aez = 262144;
        }
        
        internal static void InitConstant495() {
            // 768 is aft + afv (512 + 256), the same relation fy has to gu and gw.
            aex = 768;
        }
        
        internal static void InitConstant496() {
            // 392 is afv + afx + agf (256 + 128 + 8), matching fw.
            aev = 392;
        }
        
        internal static void InitConstant497() {
            aet = 524288;
        }
        
        internal static void InitConstant498() {
            aer = 1048576;
        }
        
        internal static void InitConstant499() {
            aep = 4194304;
        }
        
        internal static void InitConstant500() {
            aen = 61536;
        }
        
        internal static void InitConstant501() {
            ael = 61455;
        }
        
        internal static void InitConstant502() {
            aej = 0;
        }
        
        internal static void InitConstant503() {
            aeh = 1024;
        }
        
        internal static void InitConstant504() {
            aef = 2048;
        }
        
        internal static void InitConstant505() {
            aed = 2048;
        }
        
        internal static void InitConstant506() {
            aeb = 2;
        }
        
        internal static void InitConstant507() {
            adz = 256;
        }
        
        internal static void InitConstant508() {
            // adx, adv, adt and adr get the four lowest bits, 1, 2, 4 and 8, like ey through er.
            // Any OR of them lies between 0 and 15.
            adx = 1;
        }
        
        internal static void InitConstant509() {
            adv = 2;
        }
        
        internal static void InitConstant510() {
            adt = 4;
        }
        
        internal static void InitConstant511() {
            adr = 8;
        }
        
        internal static void InitConstant512() {
            // From here to the end each value equals the one set by the setter numbered 320 lower.
            // For example, cax gets 0 like bch in InitConstant192, and bxn gets 7 like ayx in
            // InitConstant236.
            cax = 0;
        }
        
        internal static void InitConstant513() {
            cav = 1;
        }
        
        internal static void InitConstant514() {
            cat = 2;
        }
        
        internal static void InitConstant515() {
            car = 3;
        }
        
        internal static void InitConstant516() {
            cap = 4;
        }
        
        internal static void InitConstant517() {
            can = 5;
        }
        
        internal static void InitConstant518() {
            cal = 6;
        }
        
        internal static void InitConstant519() {
            caj = 7;
        }
        
        internal static void InitConstant520() {
            cah = 8;
        }
        
        internal static void InitConstant521() {
            caf = 9;
        }
        
        internal static void InitConstant522() {
            cad = 10;
        }
        
        internal static void InitConstant523() {
            cab = 11;
        }
        
        internal static void InitConstant524() {
            bzz = 12;
        }
        
        internal static void InitConstant525() {
            bzx = 13;
        }
        
        internal static void InitConstant526() {
            bzv = 14;
        }
        
        internal static void InitConstant527() {
            bzt = 15;
        }
        
        internal static void InitConstant528() {
            bzr = 16;
        }
        
        internal static void InitConstant529() {
            bzp = 17;
        }
        
        internal static void InitConstant530() {
            bzn = 18;
        }
        
        internal static void InitConstant531() {
            bzl = 19;
        }
        
        internal static void InitConstant532() {
            bzj = 20;
        }
        
        internal static void InitConstant533() {
            bzh = 21;
        }
        
        internal static void InitConstant534() {
            bzf = 22;
        }
        
        internal static void InitConstant535() {
            bzd = 23;
        }
        
        internal static void InitConstant536() {
            bzb = 24;
        }
        
        internal static void InitConstant537() {
            byz = 25;
        }
        
        internal static void InitConstant538() {
            byx = 26;
        }
        
        internal static void InitConstant539() {
            byv = 27;
        }
        
        internal static void InitConstant540() {
            byt = 28;
        }
        
        internal static void InitConstant541() {
            byr = 29;
        }
        
        internal static void InitConstant542() {
            byp = 30;
        }
        
        internal static void InitConstant543() {
            byn = 31;
        }
        
        internal static void InitConstant544() {
            byl = 32;
        }
        
        internal static void InitConstant545() {
            byj = 33;
        }
        
        internal static void InitConstant546() {
            byh = 34;
        }
        
        internal static void InitConstant547() {
            byf = 35;
        }
        
        internal static void InitConstant548() {
            byd = 36;
        }
        
        internal static void InitConstant549() {
            byb = 37;
        }
        
        internal static void InitConstant550() {
            bxz = 38;
        }
        
        internal static void InitConstant551() {
            bxx = 39;
        }
        
        internal static void InitConstant552() {
            bxv = 40;
        }
        
        internal static void InitConstant553() {
            bxt = 41;
        }
        
        internal static void InitConstant554() {
            bxr = 42;
        }
        
        internal static void InitConstant555() {
            bxp = 43;
        }
        
        internal static void InitConstant556() {
            // Steps back to 7, 8, 32 and 33 after 43, as InitConstant236 to InitConstant239 do,
            // then resumes at 44.
            bxn = 7;
        }
        
        internal static void InitConstant557() {
            bxl = 8;
        }
        
        internal static void InitConstant558() {
            bxj = 32;
        }
        
        internal static void InitConstant559() {
            bxh = 33;
        }
        
        internal static void InitConstant560() {
            bxf = 44;
        }
        
        internal static void InitConstant561() {
            bxd = 45;
        }
        
        internal static void InitConstant562() {
            bxb = 46;
        }
        
        internal static void InitConstant563() {
            bwz = 47;
        }
        
        internal static void InitConstant564() {
            bwx = 48;
        }
        
        internal static void InitConstant565() {
            bwv = 49;
        }
        
        internal static void InitConstant566() {
            bwt = 50;
        }
        
        internal static void InitConstant567() {
            bwr = 51;
        }
        
        internal static void InitConstant568() {
            bwp = 52;
        }
        
        internal static void InitConstant569() {
            bwn = 53;
        }
        
        internal static void InitConstant570() {
            bwl = 54;
        }
        
        internal static void InitConstant571() {
            bwj = 55;
        }
        
        internal static void InitConstant572() {
            bwh = 56;
        }
        
        internal static void InitConstant573() {
            bwf = 57;
        }
        
        internal static void InitConstant574() {
            bwd = 58;
        }
        
        internal static void InitConstant575() {
            bwb = 59;
        }
        
        internal static void InitConstant576() {
            bvz = 60;
        }
        
        internal static void InitConstant577() {
            bvx = 61;
        }
        
        internal static void InitConstant578() {
            bvv = 62;
        }
        
        internal static void InitConstant579() {
            bvt = 63;
        }
        
        internal static void InitConstant580() {
            // Skips 64 to 66, as axb does, and the last four setters give 67 to 70.
            bvr = 67;
        }
        
        internal static void InitConstant581() {
            bvp = 68;
        }
        
        internal static void InitConstant582() {
            bvn = 69;
        }
        
        internal static void InitConstant583() {
            // Sets bvl to 70, the last value of this repeat. The 71 to 92 and 4096 to 8194 values
            // given by InitConstant264 to InitConstant287 have no counterpart after it.
            bvl = 70;
        }
    }
}

#pragma warning restore 1591
