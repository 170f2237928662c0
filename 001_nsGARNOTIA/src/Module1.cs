/*
 * Declares a slice of Module1 that holds module-wide static state and the native entry points that
 * state can be used with. Every field carries FixedAddressValueType, so each static keeps one
 * memory address for its whole lifetime, and a raw pointer taken to it stays valid across garbage
 * collections. The fields are plain values: integers, doubles, a bool, enums from the
 * vc_attributes namespace, the aliased State enum, struct-typed slots, and raw pointers. None of
 * them has an initializer, so each starts at its type's zero value. The second half binds
 * functions from KERNEL32, user32 and the MSVCR100 C runtime through DllImport, and the file
 * defines no method bodies of its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using vc_attributes;
using State = ModuleSupport.Progress.State;

namespace nsGARNOTIA {
internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType makes the runtime store this static's value in a pinned object on the
	/// heap, so its address never moves, including when the garbage collector compacts memory. Code
	/// can take its address with &amp; in an unsafe block and hand that pointer to native code, and
	/// the pointer stays good across collections. The same holds for every field declared below.
	/// This int starts at 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int v;

	/// <summary>
	/// A double, starting at 0.0. Because the field is pinned, a double* to it taken once and read
	/// later still sees its current value.
	/// </summary>
	[FixedAddressValueType]
	internal static double aa;

	/// <summary>
	/// The type comes from the vc_attributes namespace imported at the top. With no initializer,
	/// the field holds the type's all-zero default, which need not match any named member.
	/// </summary>
	[FixedAddressValueType]
	internal static AccessType ab;

	/// <summary>
	/// State is the alias for ModuleSupport.Progress.State declared at the top. These fields start
	/// at that enum's zero value, which need not be a named member of it.
	/// </summary>
	[FixedAddressValueType]
	internal static State ad;

	/// <summary>
	/// A second double, independent of aa. It also starts at 0.0 and also sits at its own fixed
	/// address.
	/// </summary>
	[FixedAddressValueType]
	internal static double af;

	[FixedAddressValueType]
	internal static AccessType ag;

	[FixedAddressValueType]
	internal static AccessType ai;

	/// <summary>
	/// A bool that starts as false. Pinning fixes where its storage lives, not how a native caller
	/// would read it through a pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static bool ak;

	/// <summary>
	/// The first of several YesNoMaybe fields. Like the AccessType fields, it comes from
	/// vc_attributes and starts at the type's all-zero default.
	/// </summary>
	[FixedAddressValueType]
	internal static YesNoMaybe am;

	[FixedAddressValueType]
	internal static YesNoMaybe aq;

	[FixedAddressValueType]
	internal static AccessType at;

	[FixedAddressValueType]
	internal static YesNoMaybe au;

	[FixedAddressValueType]
	internal static State av;

	[FixedAddressValueType]
	internal static int ax;

	[FixedAddressValueType]
	internal static State ba;

	[FixedAddressValueType]
	internal static State be;

	[FixedAddressValueType]
	internal static AccessType bi;

	[FixedAddressValueType]
	internal static AccessType bj;

	[FixedAddressValueType]
	internal static AccessType bl;

	[FixedAddressValueType]
	internal static YesNoMaybe bn;

	[FixedAddressValueType]
	internal static YesNoMaybe bq;

	[FixedAddressValueType]
	internal static AccessType br;

	[FixedAddressValueType]
	internal static YesNoMaybe bs;

	/// <summary>
	/// An unsigned 32-bit count. Subtracting past zero wraps around instead of going negative: in
	/// an unchecked context, 0u - 1 gives 4294967295. Any code that decrements it has to test for
	/// zero first. The unsafe modifier here has no effect on how the value is stored.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static AccessType bw;

	[FixedAddressValueType]
	internal static AccessType bx;

	/// <summary>
	/// The field's type is a pointer to a function pointer. Because delegate*&lt;void&gt; carries
	/// no unmanaged keyword, each pointed-to entry uses the managed calling convention, takes no
	/// arguments and returns nothing. It starts as null, and dereferencing it before it is set
	/// faults. Pinning fixes the address of this pointer slot, not the memory it points into.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal static AccessType ca;

	[FixedAddressValueType]
	internal static YesNoMaybe cc;

	[FixedAddressValueType]
	internal static YesNoMaybe cf;

	/// <summary>
	/// This field has the same type as __onexitbegin_app_domain above, and it also starts null. In
	/// C#, subtracting two pointers of this type gives the number of entries between them, not a
	/// byte count. For example, two pointers 12 bytes apart in a 32-bit process give 3, and two
	/// pointers 24 bytes apart in a 64-bit process also give 3.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	[FixedAddressValueType]
	internal unsafe static AccessType cg;

	[FixedAddressValueType]
	internal static YesNoMaybe ch;

	/// <summary>
	/// An untyped pointer that starts null. It must be cast to a concrete pointer type before it
	/// can be dereferenced. As with the other pointer fields, FixedAddressValueType keeps only this
	/// slot's own address fixed. Whatever it points to is neither pinned nor kept alive by this
	/// field.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* cj;

	/// <summary>
	/// A plain int that starts at 0. It has its own fixed address, separate from the long run of
	/// int fields that begins further down.
	/// </summary>
	[FixedAddressValueType]
	internal static int ck;

	[FixedAddressValueType]
	internal static AccessType cn;

	[FixedAddressValueType]
	internal static AccessType co;

	[FixedAddressValueType]
	internal static AccessType cq;

	[FixedAddressValueType]
	internal static YesNoMaybe cs;

	[FixedAddressValueType]
	internal static YesNoMaybe cv;

	[FixedAddressValueType]
	internal static AccessType cw;

	[FixedAddressValueType]
	internal static YesNoMaybe cx;

	[FixedAddressValueType]
	internal static q dc;

	[FixedAddressValueType]
	internal static _s__RTTICompleteObjectLocator de;

	[FixedAddressValueType]
	internal static a.r dg;

	[FixedAddressValueType]
	internal static AccessType dh;

	[FixedAddressValueType]
	internal static _s__RTTIClassHierarchyDescriptor di;

	[FixedAddressValueType]
	internal static AccessType dj;

	[FixedAddressValueType]
	internal static AccessType dl;

	[FixedAddressValueType]
	internal static YesNoMaybe dn;

	[FixedAddressValueType]
	internal static YesNoMaybe dr;

	[FixedAddressValueType]
	internal static AccessType dt;

	[FixedAddressValueType]
	internal static YesNoMaybe du;

	/// <summary>
	/// Like the other fields in this group, it is declared without an initializer and starts
	/// zero-filled until something writes to it.
	/// </summary>
	[FixedAddressValueType]
	internal static u dw;

	[FixedAddressValueType]
	internal static _s__RTTIBaseClassDescriptor2 eb;

	/// <summary>
	/// The last field of the group whose types are defined elsewhere. Its address, like the
	/// others', can be taken once and relied on for the life of the program.
	/// </summary>
	[FixedAddressValueType]
	internal static __type_info_node __type_info_root_node;

	[FixedAddressValueType]
	internal static AccessType ed;

	[FixedAddressValueType]
	internal static AccessType ee;

	[FixedAddressValueType]
	internal static AccessType eg;

	[FixedAddressValueType]
	internal static YesNoMaybe ei;

	[FixedAddressValueType]
	internal static YesNoMaybe el;

	[FixedAddressValueType]
	internal static AccessType em;

	[FixedAddressValueType]
	internal static YesNoMaybe en;

	/// <summary>
	/// A long run of int fields starts here and continues, in the same form, until the native
	/// declarations. Each is a signed 32-bit static that starts at 0 and is pinned at its own
	/// address. Arithmetic on them wraps in an unchecked context: int.MaxValue + 1 becomes
	/// -2147483648. None of them shares storage with another, so writing through a pointer to one
	/// never changes its neighbours.
	/// </summary>
	[FixedAddressValueType]
	internal static int er;

	[FixedAddressValueType]
	internal static int et;

	[FixedAddressValueType]
	internal static int ev;

	[FixedAddressValueType]
	internal static int ey;

	[FixedAddressValueType]
	internal static int fa;

	[FixedAddressValueType]
	internal static int fc;

	[FixedAddressValueType]
	internal static int fe;

	[FixedAddressValueType]
	internal static int fg;

	[FixedAddressValueType]
	internal static int fi;

	[FixedAddressValueType]
	internal static int fk;

	[FixedAddressValueType]
	internal static int fm;

	[FixedAddressValueType]
	internal static int fo;

	[FixedAddressValueType]
	internal static int fq;

	[FixedAddressValueType]
	internal static int fs;

	[FixedAddressValueType]
	internal static int fu;

	[FixedAddressValueType]
	internal static int fw;

	[FixedAddressValueType]
	internal static int fy;

	[FixedAddressValueType]
	internal static int ga;

	[FixedAddressValueType]
	internal static int gc;

	[FixedAddressValueType]
	internal static int ge;

	[FixedAddressValueType]
	internal static int gg;

	[FixedAddressValueType]
	internal static int gi;

	[FixedAddressValueType]
	internal static int gk;

	[FixedAddressValueType]
	internal static int gm;

	[FixedAddressValueType]
	internal static int go;

	[FixedAddressValueType]
	internal static int gq;

	[FixedAddressValueType]
	internal static int gs;

	[FixedAddressValueType]
	internal static int gu;

	[FixedAddressValueType]
	internal static int gw;

	[FixedAddressValueType]
	internal static int gy;

	[FixedAddressValueType]
	internal static int ha;

	[FixedAddressValueType]
	internal static int hc;

	[FixedAddressValueType]
	internal static int he;

	[FixedAddressValueType]
	internal static int hg;

	[FixedAddressValueType]
	internal static int hi;

	[FixedAddressValueType]
	internal static int hk;

	[FixedAddressValueType]
	internal static int hm;

	[FixedAddressValueType]
	internal static int ho;

	[FixedAddressValueType]
	internal static int hq;

	[FixedAddressValueType]
	internal static int hs;

	[FixedAddressValueType]
	internal static int hu;

	[FixedAddressValueType]
	internal static int hw;

	[FixedAddressValueType]
	internal static int hy;

	[FixedAddressValueType]
	internal static int ia;

	[FixedAddressValueType]
	internal static int ic;

	[FixedAddressValueType]
	internal static int ig;

	[FixedAddressValueType]
	internal static int ii;

	[FixedAddressValueType]
	internal static int ik;

	[FixedAddressValueType]
	internal static int im;

	[FixedAddressValueType]
	internal static int ip;

	[FixedAddressValueType]
	internal static int ir;

	[FixedAddressValueType]
	internal static int iu;

	[FixedAddressValueType]
	internal static int iw;

	[FixedAddressValueType]
	internal static int iy;

	[FixedAddressValueType]
	internal static int ja;

	[FixedAddressValueType]
	internal static int jc;

	[FixedAddressValueType]
	internal static int je;

	[FixedAddressValueType]
	internal static int jg;

	[FixedAddressValueType]
	internal static int ji;

	[FixedAddressValueType]
	internal static int jk;

	[FixedAddressValueType]
	internal static int jm;

	[FixedAddressValueType]
	internal static int jo;

	[FixedAddressValueType]
	internal static int jq;

	[FixedAddressValueType]
	internal static int js;

	[FixedAddressValueType]
	internal static int ju;

	[FixedAddressValueType]
	internal static int jw;

	[FixedAddressValueType]
	internal static int jy;

	[FixedAddressValueType]
	internal static int ka;

	[FixedAddressValueType]
	internal static int kc;

	[FixedAddressValueType]
	internal static int ke;

	[FixedAddressValueType]
	internal static int kg;

	[FixedAddressValueType]
	internal static int ki;

	[FixedAddressValueType]
	internal static int kk;

	[FixedAddressValueType]
	internal static int km;

	[FixedAddressValueType]
	internal static int ko;

	[FixedAddressValueType]
	internal static int kq;

	[FixedAddressValueType]
	internal static int ks;

	[FixedAddressValueType]
	internal static int ku;

	[FixedAddressValueType]
	internal static int kw;

	[FixedAddressValueType]
	internal static int ky;

	[FixedAddressValueType]
	internal static int la;

	[FixedAddressValueType]
	internal static int lc;

	[FixedAddressValueType]
	internal static int le;

	[FixedAddressValueType]
	internal static int lg;

	[FixedAddressValueType]
	internal static int li;

	[FixedAddressValueType]
	internal static int lk;

	[FixedAddressValueType]
	internal static int lm;

	[FixedAddressValueType]
	internal static int lo;

	[FixedAddressValueType]
	internal static int lq;

	[FixedAddressValueType]
	internal static int ls;

	[FixedAddressValueType]
	internal static int lu;

	[FixedAddressValueType]
	internal static int lw;

	[FixedAddressValueType]
	internal static int ly;

	[FixedAddressValueType]
	internal static int ma;

	[FixedAddressValueType]
	internal static int mc;

	[FixedAddressValueType]
	internal static int me;

	[FixedAddressValueType]
	internal static int mg;

	[FixedAddressValueType]
	internal static int mi;

	[FixedAddressValueType]
	internal static int mk;

	[FixedAddressValueType]
	internal static int mm;

	[FixedAddressValueType]
	internal static int mo;

	[FixedAddressValueType]
	internal static int mq;

	[FixedAddressValueType]
	internal static int ms;

	[FixedAddressValueType]
	internal static int mu;

	[FixedAddressValueType]
	internal static int mw;

	[FixedAddressValueType]
	internal static int my;

	[FixedAddressValueType]
	internal static int na;

	[FixedAddressValueType]
	internal static int nc;

	[FixedAddressValueType]
	internal static int ne;

	[FixedAddressValueType]
	internal static int ng;

	[FixedAddressValueType]
	internal static int ni;

	[FixedAddressValueType]
	internal static int nk;

	[FixedAddressValueType]
	internal static int nm;

	[FixedAddressValueType]
	internal static int no;

	[FixedAddressValueType]
	internal static int nq;

	[FixedAddressValueType]
	internal static int ns;

	[FixedAddressValueType]
	internal static int nu;

	[FixedAddressValueType]
	internal static int nw;

	[FixedAddressValueType]
	internal static int ny;

	[FixedAddressValueType]
	internal static int oa;

	[FixedAddressValueType]
	internal static int oc;

	[FixedAddressValueType]
	internal static int oe;

	[FixedAddressValueType]
	internal static int og;

	[FixedAddressValueType]
	internal static int oi;

	[FixedAddressValueType]
	internal static int ok;

	[FixedAddressValueType]
	internal static int om;

	[FixedAddressValueType]
	internal static int op;

	[FixedAddressValueType]
	internal static int os;

	[FixedAddressValueType]
	internal static int ou;

	[FixedAddressValueType]
	internal static int ow;

	[FixedAddressValueType]
	internal static int oy;

	[FixedAddressValueType]
	internal static int pa;

	[FixedAddressValueType]
	internal static int pc;

	[FixedAddressValueType]
	internal static int pe;

	[FixedAddressValueType]
	internal static int pg;

	[FixedAddressValueType]
	internal static int pi;

	[FixedAddressValueType]
	internal static int pk;

	[FixedAddressValueType]
	internal static int pm;

	[FixedAddressValueType]
	internal static int po;

	[FixedAddressValueType]
	internal static int pq;

	[FixedAddressValueType]
	internal static int ps;

	[FixedAddressValueType]
	internal static int pu;

	[FixedAddressValueType]
	internal static int pw;

	[FixedAddressValueType]
	internal static int py;

	[FixedAddressValueType]
	internal static int qa;

	[FixedAddressValueType]
	internal static int qc;

	[FixedAddressValueType]
	internal static int qe;

	[FixedAddressValueType]
	internal static int qg;

	[FixedAddressValueType]
	internal static int qi;

	[FixedAddressValueType]
	internal static int qk;

	[FixedAddressValueType]
	internal static int qm;

	[FixedAddressValueType]
	internal static int qo;

	[FixedAddressValueType]
	internal static int qq;

	[FixedAddressValueType]
	internal static int qs;

	[FixedAddressValueType]
	internal static int qu;

	[FixedAddressValueType]
	internal static int qw;

	[FixedAddressValueType]
	internal static int qy;

	[FixedAddressValueType]
	internal static int ra;

	[FixedAddressValueType]
	internal static int rc;

	[FixedAddressValueType]
	internal static int re;

	[FixedAddressValueType]
	internal static int rg;

	[FixedAddressValueType]
	internal static int ri;

	[FixedAddressValueType]
	internal static int rk;

	[FixedAddressValueType]
	internal static int rm;

	[FixedAddressValueType]
	internal static int ro;

	[FixedAddressValueType]
	internal static int rq;

	[FixedAddressValueType]
	internal static int rs;

	[FixedAddressValueType]
	internal static int ru;

	[FixedAddressValueType]
	internal static int rw;

	[FixedAddressValueType]
	internal static int ry;

	[FixedAddressValueType]
	internal static int sa;

	[FixedAddressValueType]
	internal static int sc;

	[FixedAddressValueType]
	internal static int se;

	[FixedAddressValueType]
	internal static int sg;

	[FixedAddressValueType]
	internal static int si;

	[FixedAddressValueType]
	internal static int sk;

	[FixedAddressValueType]
	internal static int sm;

	[FixedAddressValueType]
	internal static int so;

	[FixedAddressValueType]
	internal static int sq;

	[FixedAddressValueType]
	internal static int ss;

	[FixedAddressValueType]
	internal static int su;

	[FixedAddressValueType]
	internal static int sw;

	[FixedAddressValueType]
	internal static int sy;

	[FixedAddressValueType]
	internal static int ta;

	[FixedAddressValueType]
	internal static int tc;

	[FixedAddressValueType]
	internal static int te;

	[FixedAddressValueType]
	internal static int tg;

	[FixedAddressValueType]
	internal static int ti;

	[FixedAddressValueType]
	internal static int tk;

	[FixedAddressValueType]
	internal static int tn;

	[FixedAddressValueType]
	internal static int tq;

	[FixedAddressValueType]
	internal static int ts;

	[FixedAddressValueType]
	internal static int tu;

	[FixedAddressValueType]
	internal static int tw;

	[FixedAddressValueType]
	internal static int ty;

	[FixedAddressValueType]
	internal static int ua;

	[FixedAddressValueType]
	internal static int uc;

	[FixedAddressValueType]
	internal static int ue;

	[FixedAddressValueType]
	internal static int ug;

	[FixedAddressValueType]
	internal static int ui;

	[FixedAddressValueType]
	internal static int uk;

	[FixedAddressValueType]
	internal static int um;

	[FixedAddressValueType]
	internal static int uo;

	[FixedAddressValueType]
	internal static int uq;

	[FixedAddressValueType]
	internal static int us;

	[FixedAddressValueType]
	internal static int uu;

	[FixedAddressValueType]
	internal static int uw;

	[FixedAddressValueType]
	internal static int uy;

	[FixedAddressValueType]
	internal static int va;

	[FixedAddressValueType]
	internal static int vc;

	[FixedAddressValueType]
	internal static int ve;

	[FixedAddressValueType]
	internal static int vg;

	[FixedAddressValueType]
	internal static int vi;

	[FixedAddressValueType]
	internal static int vk;

	[FixedAddressValueType]
	internal static int vm;

	[FixedAddressValueType]
	internal static int vo;

	[FixedAddressValueType]
	internal static int vq;

	[FixedAddressValueType]
	internal static int vs;

	[FixedAddressValueType]
	internal static int vu;

	[FixedAddressValueType]
	internal static int vw;

	[FixedAddressValueType]
	internal static int vy;

	[FixedAddressValueType]
	internal static int wa;

	[FixedAddressValueType]
	internal static int wc;

	[FixedAddressValueType]
	internal static int we;

	[FixedAddressValueType]
	internal static int wg;

	[FixedAddressValueType]
	internal static int wi;

	[FixedAddressValueType]
	internal static int wk;

	[FixedAddressValueType]
	internal static int wm;

	[FixedAddressValueType]
	internal static int wo;

	[FixedAddressValueType]
	internal static int wq;

	[FixedAddressValueType]
	internal static int ws;

	[FixedAddressValueType]
	internal static int wu;

	[FixedAddressValueType]
	internal static int ww;

	[FixedAddressValueType]
	internal static int wy;

	[FixedAddressValueType]
	internal static int xa;

	[FixedAddressValueType]
	internal static int xc;

	[FixedAddressValueType]
	internal static int xe;

	[FixedAddressValueType]
	internal static int xg;

	[FixedAddressValueType]
	internal static int xi;

	[FixedAddressValueType]
	internal static int xk;

	[FixedAddressValueType]
	internal static int xm;

	[FixedAddressValueType]
	internal static int xo;

	[FixedAddressValueType]
	internal static int xq;

	[FixedAddressValueType]
	internal static int xs;

	[FixedAddressValueType]
	internal static int xu;

	[FixedAddressValueType]
	internal static int xw;

	[FixedAddressValueType]
	internal static int xy;

	[FixedAddressValueType]
	internal static int ya;

	[FixedAddressValueType]
	internal static int yc;

	[FixedAddressValueType]
	internal static int ye;

	[FixedAddressValueType]
	internal static int yg;

	[FixedAddressValueType]
	internal static int yi;

	[FixedAddressValueType]
	internal static int yk;

	[FixedAddressValueType]
	internal static int ym;

	[FixedAddressValueType]
	internal static int yo;

	[FixedAddressValueType]
	internal static int yq;

	[FixedAddressValueType]
	internal static int ys;

	[FixedAddressValueType]
	internal static int yu;

	[FixedAddressValueType]
	internal static int yw;

	[FixedAddressValueType]
	internal static int yy;

	[FixedAddressValueType]
	internal static int za;

	[FixedAddressValueType]
	internal static int zc;

	[FixedAddressValueType]
	internal static int ze;

	[FixedAddressValueType]
	internal static int zg;

	[FixedAddressValueType]
	internal static int zi;

	[FixedAddressValueType]
	internal static int zk;

	[FixedAddressValueType]
	internal static int zm;

	[FixedAddressValueType]
	internal static int zo;

	[FixedAddressValueType]
	internal static int zq;

	[FixedAddressValueType]
	internal static int zs;

	[FixedAddressValueType]
	internal static int zu;

	[FixedAddressValueType]
	internal static int zw;

	[FixedAddressValueType]
	internal static int zy;

	/// <summary>
	/// The int fields continue here with three-letter names. They follow the same rules as the run
	/// above: each starts at 0 and each has its own fixed address.
	/// </summary>
	[FixedAddressValueType]
	internal static int aaa;

	[FixedAddressValueType]
	internal static int aac;

	[FixedAddressValueType]
	internal static int aae;

	[FixedAddressValueType]
	internal static int aag;

	[FixedAddressValueType]
	internal static int aai;

	[FixedAddressValueType]
	internal static int aak;

	[FixedAddressValueType]
	internal static int aam;

	[FixedAddressValueType]
	internal static int aao;

	[FixedAddressValueType]
	internal static int aaq;

	[FixedAddressValueType]
	internal static int aas;

	[FixedAddressValueType]
	internal static int aau;

	[FixedAddressValueType]
	internal static int aaw;

	[FixedAddressValueType]
	internal static int aay;

	[FixedAddressValueType]
	internal static int aba;

	[FixedAddressValueType]
	internal static int abc;

	[FixedAddressValueType]
	internal static int abe;

	[FixedAddressValueType]
	internal static int abg;

	[FixedAddressValueType]
	internal static int abi;

	[FixedAddressValueType]
	internal static int abk;

	[FixedAddressValueType]
	internal static int abm;

	[FixedAddressValueType]
	internal static int abo;

	[FixedAddressValueType]
	internal static int abq;

	[FixedAddressValueType]
	internal static int abs;

	[FixedAddressValueType]
	internal static int abu;

	[FixedAddressValueType]
	internal static int abw;

	[FixedAddressValueType]
	internal static int aby;

	[FixedAddressValueType]
	internal static int aca;

	[FixedAddressValueType]
	internal static int acc;

	[FixedAddressValueType]
	internal static int ace;

	[FixedAddressValueType]
	internal static int acg;

	[FixedAddressValueType]
	internal static int aci;

	[FixedAddressValueType]
	internal static int ack;

	[FixedAddressValueType]
	internal static int acm;

	[FixedAddressValueType]
	internal static int aco;

	[FixedAddressValueType]
	internal static int acq;

	[FixedAddressValueType]
	internal static int acs;

	[FixedAddressValueType]
	internal static int acu;

	[FixedAddressValueType]
	internal static int acw;

	[FixedAddressValueType]
	internal static int acy;

	[FixedAddressValueType]
	internal static int ada;

	[FixedAddressValueType]
	internal static int adc;

	[FixedAddressValueType]
	internal static int adf;

	[FixedAddressValueType]
	internal static int adh;

	[FixedAddressValueType]
	internal static int adj;

	[FixedAddressValueType]
	internal static int adl;

	[FixedAddressValueType]
	internal static int adn;

	[FixedAddressValueType]
	internal static int adp;

	[FixedAddressValueType]
	internal static int adr;

	[FixedAddressValueType]
	internal static int adt;

	[FixedAddressValueType]
	internal static int adv;

	[FixedAddressValueType]
	internal static int adx;

	[FixedAddressValueType]
	internal static int adz;

	[FixedAddressValueType]
	internal static int aeb;

	[FixedAddressValueType]
	internal static int aed;

	[FixedAddressValueType]
	internal static int aef;

	[FixedAddressValueType]
	internal static int aeh;

	[FixedAddressValueType]
	internal static int aej;

	[FixedAddressValueType]
	internal static int ael;

	[FixedAddressValueType]
	internal static int aen;

	[FixedAddressValueType]
	internal static int aep;

	[FixedAddressValueType]
	internal static int aer;

	[FixedAddressValueType]
	internal static int aet;

	[FixedAddressValueType]
	internal static int aev;

	[FixedAddressValueType]
	internal static int aex;

	[FixedAddressValueType]
	internal static int aez;

	[FixedAddressValueType]
	internal static int afb;

	[FixedAddressValueType]
	internal static int afd;

	[FixedAddressValueType]
	internal static int aff;

	[FixedAddressValueType]
	internal static int afh;

	[FixedAddressValueType]
	internal static int afj;

	[FixedAddressValueType]
	internal static int afl;

	[FixedAddressValueType]
	internal static int afn;

	[FixedAddressValueType]
	internal static int afp;

	[FixedAddressValueType]
	internal static int afr;

	[FixedAddressValueType]
	internal static int aft;

	[FixedAddressValueType]
	internal static int afv;

	[FixedAddressValueType]
	internal static int afx;

	[FixedAddressValueType]
	internal static int afz;

	[FixedAddressValueType]
	internal static int agb;

	[FixedAddressValueType]
	internal static int agd;

	[FixedAddressValueType]
	internal static int agf;

	[FixedAddressValueType]
	internal static int agh;

	[FixedAddressValueType]
	internal static int agj;

	[FixedAddressValueType]
	internal static int agl;

	[FixedAddressValueType]
	internal static int agn;

	[FixedAddressValueType]
	internal static int agp;

	[FixedAddressValueType]
	internal static int agr;

	[FixedAddressValueType]
	internal static int agt;

	[FixedAddressValueType]
	internal static int agv;

	[FixedAddressValueType]
	internal static int agx;

	[FixedAddressValueType]
	internal static int agz;

	[FixedAddressValueType]
	internal static int ahb;

	[FixedAddressValueType]
	internal static int ahd;

	[FixedAddressValueType]
	internal static int ahf;

	[FixedAddressValueType]
	internal static int ahh;

	[FixedAddressValueType]
	internal static int ahj;

	[FixedAddressValueType]
	internal static int ahl;

	[FixedAddressValueType]
	internal static int ahn;

	[FixedAddressValueType]
	internal static int ahp;

	[FixedAddressValueType]
	internal static int ahr;

	[FixedAddressValueType]
	internal static int aht;

	[FixedAddressValueType]
	internal static int ahv;

	[FixedAddressValueType]
	internal static int ahx;

	[FixedAddressValueType]
	internal static int ahz;

	[FixedAddressValueType]
	internal static int aib;

	[FixedAddressValueType]
	internal static int aid;

	[FixedAddressValueType]
	internal static int aif;

	[FixedAddressValueType]
	internal static int aih;

	[FixedAddressValueType]
	internal static int aij;

	[FixedAddressValueType]
	internal static int ail;

	[FixedAddressValueType]
	internal static int ain;

	[FixedAddressValueType]
	internal static int aip;

	[FixedAddressValueType]
	internal static int air;

	[FixedAddressValueType]
	internal static int ait;

	[FixedAddressValueType]
	internal static int aiv;

	[FixedAddressValueType]
	internal static int aix;

	[FixedAddressValueType]
	internal static int aiz;

	[FixedAddressValueType]
	internal static int ajb;

	[FixedAddressValueType]
	internal static int ajd;

	[FixedAddressValueType]
	internal static int ajf;

	[FixedAddressValueType]
	internal static int ajh;

	[FixedAddressValueType]
	internal static int ajj;

	[FixedAddressValueType]
	internal static int ajl;

	[FixedAddressValueType]
	internal static int ajn;

	[FixedAddressValueType]
	internal static int ajp;

	[FixedAddressValueType]
	internal static int ajr;

	[FixedAddressValueType]
	internal static int ajt;

	[FixedAddressValueType]
	internal static int ajv;

	[FixedAddressValueType]
	internal static int ajx;

	[FixedAddressValueType]
	internal static int ajz;

	[FixedAddressValueType]
	internal static int akb;

	[FixedAddressValueType]
	internal static int akd;

	[FixedAddressValueType]
	internal static int akf;

	[FixedAddressValueType]
	internal static int akh;

	[FixedAddressValueType]
	internal static int akj;

	[FixedAddressValueType]
	internal static int akl;

	[FixedAddressValueType]
	internal static int akn;

	[FixedAddressValueType]
	internal static int akp;

	[FixedAddressValueType]
	internal static int akr;

	[FixedAddressValueType]
	internal static int akt;

	[FixedAddressValueType]
	internal static int akv;

	[FixedAddressValueType]
	internal static int akx;

	[FixedAddressValueType]
	internal static int akz;

	[FixedAddressValueType]
	internal static int alb;

	[FixedAddressValueType]
	internal static int ald;

	[FixedAddressValueType]
	internal static int alf;

	[FixedAddressValueType]
	internal static int alh;

	[FixedAddressValueType]
	internal static int alj;

	[FixedAddressValueType]
	internal static int all;

	[FixedAddressValueType]
	internal static int aln;

	[FixedAddressValueType]
	internal static int alp;

	[FixedAddressValueType]
	internal static int alr;

	[FixedAddressValueType]
	internal static int alt;

	[FixedAddressValueType]
	internal static int alv;

	[FixedAddressValueType]
	internal static int alx;

	[FixedAddressValueType]
	internal static int alz;

	[FixedAddressValueType]
	internal static int amb;

	[FixedAddressValueType]
	internal static int amd;

	[FixedAddressValueType]
	internal static int amf;

	[FixedAddressValueType]
	internal static int amh;

	[FixedAddressValueType]
	internal static int amj;

	[FixedAddressValueType]
	internal static int aml;

	[FixedAddressValueType]
	internal static int amn;

	[FixedAddressValueType]
	internal static int amp;

	[FixedAddressValueType]
	internal static int amr;

	[FixedAddressValueType]
	internal static int amt;

	[FixedAddressValueType]
	internal static int amv;

	[FixedAddressValueType]
	internal static int amx;

	[FixedAddressValueType]
	internal static int amz;

	[FixedAddressValueType]
	internal static int anb;

	[FixedAddressValueType]
	internal static int ane;

	[FixedAddressValueType]
	internal static int ang;

	[FixedAddressValueType]
	internal static int ani;

	[FixedAddressValueType]
	internal static int ank;

	[FixedAddressValueType]
	internal static int anm;

	[FixedAddressValueType]
	internal static int ano;

	[FixedAddressValueType]
	internal static int anq;

	[FixedAddressValueType]
	internal static int ans;

	[FixedAddressValueType]
	internal static int anu;

	[FixedAddressValueType]
	internal static int anw;

	[FixedAddressValueType]
	internal static int any;

	[FixedAddressValueType]
	internal static int aoa;

	[FixedAddressValueType]
	internal static int aoc;

	[FixedAddressValueType]
	internal static int aoe;

	[FixedAddressValueType]
	internal static int aog;

	[FixedAddressValueType]
	internal static int aoi;

	[FixedAddressValueType]
	internal static int aok;

	[FixedAddressValueType]
	internal static int aom;

	[FixedAddressValueType]
	internal static int aoo;

	[FixedAddressValueType]
	internal static int aoq;

	[FixedAddressValueType]
	internal static int aos;

	[FixedAddressValueType]
	internal static int aou;

	[FixedAddressValueType]
	internal static int aow;

	[FixedAddressValueType]
	internal static int aoy;

	[FixedAddressValueType]
	internal static int apa;

	[FixedAddressValueType]
	internal static int apc;

	[FixedAddressValueType]
	internal static int ape;

	[FixedAddressValueType]
	internal static int apg;

	[FixedAddressValueType]
	internal static int api;

	[FixedAddressValueType]
	internal static int apk;

	[FixedAddressValueType]
	internal static int apm;

	[FixedAddressValueType]
	internal static int apo;

	[FixedAddressValueType]
	internal static int apq;

	[FixedAddressValueType]
	internal static int aps;

	[FixedAddressValueType]
	internal static int apu;

	[FixedAddressValueType]
	internal static int apw;

	[FixedAddressValueType]
	internal static int apy;

	[FixedAddressValueType]
	internal static int aqa;

	[FixedAddressValueType]
	internal static int aqc;

	[FixedAddressValueType]
	internal static int aqe;

	[FixedAddressValueType]
	internal static int aqg;

	[FixedAddressValueType]
	internal static int aqi;

	[FixedAddressValueType]
	internal static int aqk;

	[FixedAddressValueType]
	internal static int aqm;

	[FixedAddressValueType]
	internal static int aqo;

	[FixedAddressValueType]
	internal static int aqq;

	[FixedAddressValueType]
	internal static int aqs;

	[FixedAddressValueType]
	internal static int aqu;

	[FixedAddressValueType]
	internal static int aqw;

	[FixedAddressValueType]
	internal static int aqy;

	[FixedAddressValueType]
	internal static int ara;

	[FixedAddressValueType]
	internal static int arc;

	[FixedAddressValueType]
	internal static int are;

	[FixedAddressValueType]
	internal static int arh;

	[FixedAddressValueType]
	internal static int arj;

	[FixedAddressValueType]
	internal static int arl;

	[FixedAddressValueType]
	internal static int arn;

	[FixedAddressValueType]
	internal static int arp;

	[FixedAddressValueType]
	internal static int arr;

	[FixedAddressValueType]
	internal static int art;

	[FixedAddressValueType]
	internal static int arv;

	[FixedAddressValueType]
	internal static int arx;

	[FixedAddressValueType]
	internal static int arz;

	[FixedAddressValueType]
	internal static int asb;

	[FixedAddressValueType]
	internal static int asd;

	[FixedAddressValueType]
	internal static int asf;

	[FixedAddressValueType]
	internal static int ash;

	[FixedAddressValueType]
	internal static int asj;

	[FixedAddressValueType]
	internal static int asl;

	[FixedAddressValueType]
	internal static int asn;

	[FixedAddressValueType]
	internal static int asp;

	[FixedAddressValueType]
	internal static int asr;

	[FixedAddressValueType]
	internal static int ast;

	[FixedAddressValueType]
	internal static int asv;

	[FixedAddressValueType]
	internal static int asx;

	[FixedAddressValueType]
	internal static int asz;

	[FixedAddressValueType]
	internal static int atb;

	[FixedAddressValueType]
	internal static int atd;

	[FixedAddressValueType]
	internal static int atf;

	[FixedAddressValueType]
	internal static int ath;

	[FixedAddressValueType]
	internal static int atj;

	[FixedAddressValueType]
	internal static int atl;

	[FixedAddressValueType]
	internal static int atn;

	[FixedAddressValueType]
	internal static int atp;

	[FixedAddressValueType]
	internal static int atr;

	[FixedAddressValueType]
	internal static int att;

	[FixedAddressValueType]
	internal static int atv;

	[FixedAddressValueType]
	internal static int atx;

	[FixedAddressValueType]
	internal static int atz;

	[FixedAddressValueType]
	internal static int aub;

	[FixedAddressValueType]
	internal static int aud;

	[FixedAddressValueType]
	internal static int auf;

	[FixedAddressValueType]
	internal static int auh;

	[FixedAddressValueType]
	internal static int auj;

	[FixedAddressValueType]
	internal static int aul;

	[FixedAddressValueType]
	internal static int aun;

	[FixedAddressValueType]
	internal static int aup;

	[FixedAddressValueType]
	internal static int aur;

	[FixedAddressValueType]
	internal static int aut;

	[FixedAddressValueType]
	internal static int auv;

	[FixedAddressValueType]
	internal static int aux;

	[FixedAddressValueType]
	internal static int auz;

	[FixedAddressValueType]
	internal static int avb;

	[FixedAddressValueType]
	internal static int avd;

	[FixedAddressValueType]
	internal static int avf;

	[FixedAddressValueType]
	internal static int avh;

	[FixedAddressValueType]
	internal static int avj;

	[FixedAddressValueType]
	internal static int avl;

	[FixedAddressValueType]
	internal static int avn;

	[FixedAddressValueType]
	internal static int avp;

	[FixedAddressValueType]
	internal static int avr;

	[FixedAddressValueType]
	internal static int avt;

	[FixedAddressValueType]
	internal static int avv;

	[FixedAddressValueType]
	internal static int avx;

	[FixedAddressValueType]
	internal static int avz;

	[FixedAddressValueType]
	internal static int awb;

	[FixedAddressValueType]
	internal static int awd;

	[FixedAddressValueType]
	internal static int awf;

	[FixedAddressValueType]
	internal static int awh;

	[FixedAddressValueType]
	internal static int awj;

	[FixedAddressValueType]
	internal static int awl;

	[FixedAddressValueType]
	internal static int awn;

	[FixedAddressValueType]
	internal static int awp;

	[FixedAddressValueType]
	internal static int awr;

	[FixedAddressValueType]
	internal static int awt;

	[FixedAddressValueType]
	internal static int awv;

	[FixedAddressValueType]
	internal static int awx;

	[FixedAddressValueType]
	internal static int awz;

	[FixedAddressValueType]
	internal static int axb;

	[FixedAddressValueType]
	internal static int axd;

	[FixedAddressValueType]
	internal static int axf;

	[FixedAddressValueType]
	internal static int axh;

	[FixedAddressValueType]
	internal static int axj;

	[FixedAddressValueType]
	internal static int axl;

	[FixedAddressValueType]
	internal static int axn;

	[FixedAddressValueType]
	internal static int axp;

	[FixedAddressValueType]
	internal static int axr;

	[FixedAddressValueType]
	internal static int axt;

	[FixedAddressValueType]
	internal static int axv;

	[FixedAddressValueType]
	internal static int axx;

	[FixedAddressValueType]
	internal static int axz;

	[FixedAddressValueType]
	internal static int ayb;

	[FixedAddressValueType]
	internal static int ayd;

	[FixedAddressValueType]
	internal static int ayf;

	[FixedAddressValueType]
	internal static int ayh;

	[FixedAddressValueType]
	internal static int ayj;

	[FixedAddressValueType]
	internal static int ayl;

	[FixedAddressValueType]
	internal static int ayn;

	[FixedAddressValueType]
	internal static int ayp;

	[FixedAddressValueType]
	internal static int ayr;

	[FixedAddressValueType]
	internal static int ayt;

	[FixedAddressValueType]
	internal static int ayv;

	[FixedAddressValueType]
	internal static int ayx;

	[FixedAddressValueType]
	internal static int ayz;

	[FixedAddressValueType]
	internal static int azb;

	[FixedAddressValueType]
	internal static int azd;

	[FixedAddressValueType]
	internal static int azf;

	[FixedAddressValueType]
	internal static int azh;

	[FixedAddressValueType]
	internal static int azj;

	[FixedAddressValueType]
	internal static int azl;

	[FixedAddressValueType]
	internal static int azn;

	[FixedAddressValueType]
	internal static int azp;

	[FixedAddressValueType]
	internal static int azr;

	[FixedAddressValueType]
	internal static int azt;

	[FixedAddressValueType]
	internal static int azv;

	[FixedAddressValueType]
	internal static int azx;

	[FixedAddressValueType]
	internal static int azz;

	[FixedAddressValueType]
	internal static int bab;

	[FixedAddressValueType]
	internal static int bad;

	[FixedAddressValueType]
	internal static int baf;

	[FixedAddressValueType]
	internal static int bah;

	[FixedAddressValueType]
	internal static int baj;

	[FixedAddressValueType]
	internal static int bal;

	[FixedAddressValueType]
	internal static int ban;

	[FixedAddressValueType]
	internal static int bap;

	[FixedAddressValueType]
	internal static int bar;

	[FixedAddressValueType]
	internal static int bat;

	[FixedAddressValueType]
	internal static int bav;

	[FixedAddressValueType]
	internal static int bax;

	[FixedAddressValueType]
	internal static int baz;

	[FixedAddressValueType]
	internal static int bbb;

	[FixedAddressValueType]
	internal static int bbd;

	[FixedAddressValueType]
	internal static int bbf;

	[FixedAddressValueType]
	internal static int bbh;

	[FixedAddressValueType]
	internal static int bbj;

	[FixedAddressValueType]
	internal static int bbl;

	[FixedAddressValueType]
	internal static int bbn;

	[FixedAddressValueType]
	internal static int bbp;

	[FixedAddressValueType]
	internal static int bbr;

	[FixedAddressValueType]
	internal static int bbt;

	[FixedAddressValueType]
	internal static int bbv;

	[FixedAddressValueType]
	internal static int bbx;

	[FixedAddressValueType]
	internal static int bbz;

	[FixedAddressValueType]
	internal static int bcb;

	[FixedAddressValueType]
	internal static int bcd;

	[FixedAddressValueType]
	internal static int bcf;

	[FixedAddressValueType]
	internal static int bch;

	[FixedAddressValueType]
	internal static int bcj;

	[FixedAddressValueType]
	internal static int bcl;

	[FixedAddressValueType]
	internal static int bcn;

	[FixedAddressValueType]
	internal static int bcp;

	[FixedAddressValueType]
	internal static int bcr;

	[FixedAddressValueType]
	internal static int bct;

	[FixedAddressValueType]
	internal static int bcv;

	[FixedAddressValueType]
	internal static int bcx;

	[FixedAddressValueType]
	internal static int bcz;

	[FixedAddressValueType]
	internal static int bdb;

	[FixedAddressValueType]
	internal static int bdd;

	[FixedAddressValueType]
	internal static int bdf;

	[FixedAddressValueType]
	internal static int bdh;

	[FixedAddressValueType]
	internal static int bdj;

	[FixedAddressValueType]
	internal static int bdl;

	[FixedAddressValueType]
	internal static int bdn;

	[FixedAddressValueType]
	internal static int bdp;

	[FixedAddressValueType]
	internal static int bdr;

	[FixedAddressValueType]
	internal static int bdt;

	[FixedAddressValueType]
	internal static int bdv;

	[FixedAddressValueType]
	internal static int bdx;

	[FixedAddressValueType]
	internal static int bdz;

	[FixedAddressValueType]
	internal static int beb;

	[FixedAddressValueType]
	internal static int bed;

	[FixedAddressValueType]
	internal static int bef;

	[FixedAddressValueType]
	internal static int beh;

	[FixedAddressValueType]
	internal static int bej;

	[FixedAddressValueType]
	internal static int bel;

	[FixedAddressValueType]
	internal static int ben;

	[FixedAddressValueType]
	internal static int bep;

	[FixedAddressValueType]
	internal static int ber;

	[FixedAddressValueType]
	internal static int bet;

	[FixedAddressValueType]
	internal static int bev;

	[FixedAddressValueType]
	internal static int bex;

	[FixedAddressValueType]
	internal static int bez;

	[FixedAddressValueType]
	internal static int bfb;

	[FixedAddressValueType]
	internal static int bfd;

	[FixedAddressValueType]
	internal static int bff;

	[FixedAddressValueType]
	internal static int bfh;

	[FixedAddressValueType]
	internal static int bfj;

	[FixedAddressValueType]
	internal static int bfl;

	[FixedAddressValueType]
	internal static int bfn;

	[FixedAddressValueType]
	internal static int bfp;

	[FixedAddressValueType]
	internal static int bfr;

	[FixedAddressValueType]
	internal static int bft;

	[FixedAddressValueType]
	internal static int bfv;

	[FixedAddressValueType]
	internal static int bfx;

	[FixedAddressValueType]
	internal static int bfz;

	[FixedAddressValueType]
	internal static int bgb;

	[FixedAddressValueType]
	internal static int bgd;

	[FixedAddressValueType]
	internal static int bgf;

	[FixedAddressValueType]
	internal static int bgh;

	[FixedAddressValueType]
	internal static int bgj;

	[FixedAddressValueType]
	internal static int bgl;

	[FixedAddressValueType]
	internal static int bgn;

	[FixedAddressValueType]
	internal static int bgp;

	[FixedAddressValueType]
	internal static int bgr;

	[FixedAddressValueType]
	internal static int bgt;

	[FixedAddressValueType]
	internal static int bgv;

	[FixedAddressValueType]
	internal static int bgx;

	[FixedAddressValueType]
	internal static int bgz;

	[FixedAddressValueType]
	internal static int bhb;

	[FixedAddressValueType]
	internal static int bhd;

	[FixedAddressValueType]
	internal static int bhf;

	[FixedAddressValueType]
	internal static int bhh;

	[FixedAddressValueType]
	internal static int bhj;

	[FixedAddressValueType]
	internal static int bhl;

	[FixedAddressValueType]
	internal static int bhn;

	[FixedAddressValueType]
	internal static int bhp;

	[FixedAddressValueType]
	internal static int bhr;

	[FixedAddressValueType]
	internal static int bht;

	[FixedAddressValueType]
	internal static int bhv;

	[FixedAddressValueType]
	internal static int bhx;

	[FixedAddressValueType]
	internal static int bhz;

	[FixedAddressValueType]
	internal static int bib;

	[FixedAddressValueType]
	internal static int bid;

	[FixedAddressValueType]
	internal static int bif;

	[FixedAddressValueType]
	internal static int bih;

	[FixedAddressValueType]
	internal static int bij;

	[FixedAddressValueType]
	internal static int bil;

	[FixedAddressValueType]
	internal static int bin;

	[FixedAddressValueType]
	internal static int bip;

	[FixedAddressValueType]
	internal static int bir;

	[FixedAddressValueType]
	internal static int bit;

	[FixedAddressValueType]
	internal static int biv;

	[FixedAddressValueType]
	internal static int bix;

	[FixedAddressValueType]
	internal static int biz;

	[FixedAddressValueType]
	internal static int bjb;

	[FixedAddressValueType]
	internal static int bjd;

	[FixedAddressValueType]
	internal static int bjf;

	[FixedAddressValueType]
	internal static int bjh;

	[FixedAddressValueType]
	internal static int bjj;

	[FixedAddressValueType]
	internal static int bjl;

	[FixedAddressValueType]
	internal static int bjn;

	[FixedAddressValueType]
	internal static int bjp;

	[FixedAddressValueType]
	internal static int bjr;

	[FixedAddressValueType]
	internal static int bjt;

	[FixedAddressValueType]
	internal static int bjv;

	[FixedAddressValueType]
	internal static int bjx;

	[FixedAddressValueType]
	internal static int bjz;

	[FixedAddressValueType]
	internal static int bkb;

	[FixedAddressValueType]
	internal static int bkd;

	[FixedAddressValueType]
	internal static int bkf;

	[FixedAddressValueType]
	internal static int bkh;

	[FixedAddressValueType]
	internal static int bkj;

	[FixedAddressValueType]
	internal static int bkl;

	[FixedAddressValueType]
	internal static int bkn;

	[FixedAddressValueType]
	internal static int bkp;

	[FixedAddressValueType]
	internal static int bkr;

	[FixedAddressValueType]
	internal static int bkt;

	[FixedAddressValueType]
	internal static int bkv;

	[FixedAddressValueType]
	internal static int bkx;

	[FixedAddressValueType]
	internal static int bkz;

	[FixedAddressValueType]
	internal static int blb;

	[FixedAddressValueType]
	internal static int bld;

	[FixedAddressValueType]
	internal static int blf;

	[FixedAddressValueType]
	internal static int blh;

	[FixedAddressValueType]
	internal static int blj;

	[FixedAddressValueType]
	internal static int bll;

	[FixedAddressValueType]
	internal static int bln;

	[FixedAddressValueType]
	internal static int blp;

	[FixedAddressValueType]
	internal static int blr;

	[FixedAddressValueType]
	internal static int blt;

	[FixedAddressValueType]
	internal static int blv;

	[FixedAddressValueType]
	internal static int blx;

	[FixedAddressValueType]
	internal static int blz;

	[FixedAddressValueType]
	internal static int bmb;

	[FixedAddressValueType]
	internal static int bmd;

	[FixedAddressValueType]
	internal static int bmf;

	[FixedAddressValueType]
	internal static int bmh;

	[FixedAddressValueType]
	internal static int bmj;

	[FixedAddressValueType]
	internal static int bml;

	[FixedAddressValueType]
	internal static int bmn;

	[FixedAddressValueType]
	internal static int bmp;

	[FixedAddressValueType]
	internal static int bmr;

	[FixedAddressValueType]
	internal static int bmt;

	[FixedAddressValueType]
	internal static int bmv;

	[FixedAddressValueType]
	internal static int bmx;

	[FixedAddressValueType]
	internal static int bmz;

	[FixedAddressValueType]
	internal static int bnb;

	[FixedAddressValueType]
	internal static int bnd;

	[FixedAddressValueType]
	internal static int bnf;

	[FixedAddressValueType]
	internal static int bnh;

	[FixedAddressValueType]
	internal static int bnj;

	[FixedAddressValueType]
	internal static int bnl;

	[FixedAddressValueType]
	internal static int bnn;

	[FixedAddressValueType]
	internal static int bnp;

	[FixedAddressValueType]
	internal static int bnr;

	[FixedAddressValueType]
	internal static int bnt;

	[FixedAddressValueType]
	internal static int bnv;

	[FixedAddressValueType]
	internal static int bnx;

	[FixedAddressValueType]
	internal static int bnz;

	[FixedAddressValueType]
	internal static int bob;

	[FixedAddressValueType]
	internal static int bod;

	[FixedAddressValueType]
	internal static int bof;

	[FixedAddressValueType]
	internal static int boh;

	[FixedAddressValueType]
	internal static int boj;

	[FixedAddressValueType]
	internal static int bol;

	[FixedAddressValueType]
	internal static int bon;

	[FixedAddressValueType]
	internal static int bop;

	[FixedAddressValueType]
	internal static int bor;

	[FixedAddressValueType]
	internal static int bot;

	[FixedAddressValueType]
	internal static int bov;

	[FixedAddressValueType]
	internal static int box;

	[FixedAddressValueType]
	internal static int boz;

	[FixedAddressValueType]
	internal static int bpb;

	[FixedAddressValueType]
	internal static int bpd;

	[FixedAddressValueType]
	internal static int bpf;

	[FixedAddressValueType]
	internal static int bph;

	[FixedAddressValueType]
	internal static int bpj;

	[FixedAddressValueType]
	internal static int bpl;

	[FixedAddressValueType]
	internal static int bpn;

	[FixedAddressValueType]
	internal static int bpp;

	[FixedAddressValueType]
	internal static int bpr;

	[FixedAddressValueType]
	internal static int bpt;

	[FixedAddressValueType]
	internal static int bpv;

	[FixedAddressValueType]
	internal static int bpx;

	[FixedAddressValueType]
	internal static int bpz;

	[FixedAddressValueType]
	internal static int bqb;

	[FixedAddressValueType]
	internal static int bqd;

	[FixedAddressValueType]
	internal static int bqf;

	[FixedAddressValueType]
	internal static int bqh;

	[FixedAddressValueType]
	internal static int bqj;

	[FixedAddressValueType]
	internal static int bql;

	[FixedAddressValueType]
	internal static int bqn;

	[FixedAddressValueType]
	internal static int bqp;

	[FixedAddressValueType]
	internal static int bqr;

	[FixedAddressValueType]
	internal static int bqt;

	[FixedAddressValueType]
	internal static int bqv;

	[FixedAddressValueType]
	internal static int bqx;

	[FixedAddressValueType]
	internal static int bqz;

	[FixedAddressValueType]
	internal static int brb;

	[FixedAddressValueType]
	internal static int brd;

	[FixedAddressValueType]
	internal static int brf;

	[FixedAddressValueType]
	internal static int brh;

	[FixedAddressValueType]
	internal static int brj;

	[FixedAddressValueType]
	internal static int brl;

	[FixedAddressValueType]
	internal static int brn;

	[FixedAddressValueType]
	internal static int brp;

	[FixedAddressValueType]
	internal static int brr;

	[FixedAddressValueType]
	internal static int brt;

	[FixedAddressValueType]
	internal static int brv;

	[FixedAddressValueType]
	internal static int brx;

	[FixedAddressValueType]
	internal static int brz;

	[FixedAddressValueType]
	internal static int bsb;

	[FixedAddressValueType]
	internal static int bsd;

	[FixedAddressValueType]
	internal static int bsf;

	[FixedAddressValueType]
	internal static int bsh;

	[FixedAddressValueType]
	internal static int bsj;

	[FixedAddressValueType]
	internal static int bsl;

	[FixedAddressValueType]
	internal static int bsn;

	[FixedAddressValueType]
	internal static int bsp;

	[FixedAddressValueType]
	internal static int bsr;

	[FixedAddressValueType]
	internal static int bst;

	[FixedAddressValueType]
	internal static int bsv;

	[FixedAddressValueType]
	internal static int bsx;

	[FixedAddressValueType]
	internal static int bsz;

	[FixedAddressValueType]
	internal static int btb;

	[FixedAddressValueType]
	internal static int btd;

	[FixedAddressValueType]
	internal static int btf;

	[FixedAddressValueType]
	internal static int bth;

	[FixedAddressValueType]
	internal static int btj;

	[FixedAddressValueType]
	internal static int btl;

	[FixedAddressValueType]
	internal static int btn;

	[FixedAddressValueType]
	internal static int btp;

	[FixedAddressValueType]
	internal static int btr;

	[FixedAddressValueType]
	internal static int btt;

	[FixedAddressValueType]
	internal static int btv;

	[FixedAddressValueType]
	internal static int btx;

	[FixedAddressValueType]
	internal static int btz;

	[FixedAddressValueType]
	internal static int bub;

	[FixedAddressValueType]
	internal static int bud;

	[FixedAddressValueType]
	internal static int buf;

	[FixedAddressValueType]
	internal static int buh;

	[FixedAddressValueType]
	internal static int buj;

	[FixedAddressValueType]
	internal static int bul;

	[FixedAddressValueType]
	internal static int bun;

	[FixedAddressValueType]
	internal static int bup;

	[FixedAddressValueType]
	internal static int bur;

	[FixedAddressValueType]
	internal static int but;

	[FixedAddressValueType]
	internal static int buv;

	[FixedAddressValueType]
	internal static int bux;

	[FixedAddressValueType]
	internal static int buz;

	[FixedAddressValueType]
	internal static int bvb;

	[FixedAddressValueType]
	internal static int bvd;

	[FixedAddressValueType]
	internal static int bvf;

	[FixedAddressValueType]
	internal static int bvh;

	[FixedAddressValueType]
	internal static int bvj;

	[FixedAddressValueType]
	internal static int bvl;

	[FixedAddressValueType]
	internal static int bvn;

	[FixedAddressValueType]
	internal static int bvp;

	[FixedAddressValueType]
	internal static int bvr;

	[FixedAddressValueType]
	internal static int bvt;

	[FixedAddressValueType]
	internal static int bvv;

	[FixedAddressValueType]
	internal static int bvx;

	[FixedAddressValueType]
	internal static int bvz;

	[FixedAddressValueType]
	internal static int bwb;

	[FixedAddressValueType]
	internal static int bwd;

	[FixedAddressValueType]
	internal static int bwf;

	[FixedAddressValueType]
	internal static int bwh;

	[FixedAddressValueType]
	internal static int bwj;

	[FixedAddressValueType]
	internal static int bwl;

	[FixedAddressValueType]
	internal static int bwn;

	[FixedAddressValueType]
	internal static int bwp;

	[FixedAddressValueType]
	internal static int bwr;

	[FixedAddressValueType]
	internal static int bwt;

	[FixedAddressValueType]
	internal static int bwv;

	[FixedAddressValueType]
	internal static int bwx;

	[FixedAddressValueType]
	internal static int bwz;

	[FixedAddressValueType]
	internal static int bxb;

	[FixedAddressValueType]
	internal static int bxd;

	[FixedAddressValueType]
	internal static int bxf;

	[FixedAddressValueType]
	internal static int bxh;

	[FixedAddressValueType]
	internal static int bxj;

	[FixedAddressValueType]
	internal static int bxl;

	[FixedAddressValueType]
	internal static int bxn;

	[FixedAddressValueType]
	internal static int bxp;

	[FixedAddressValueType]
	internal static int bxr;

	[FixedAddressValueType]
	internal static int bxt;

	[FixedAddressValueType]
	internal static int bxv;

	[FixedAddressValueType]
	internal static int bxx;

	[FixedAddressValueType]
	internal static int bxz;

	[FixedAddressValueType]
	internal static int byb;

	[FixedAddressValueType]
	internal static int byd;

	[FixedAddressValueType]
	internal static int byf;

	[FixedAddressValueType]
	internal static int byh;

	[FixedAddressValueType]
	internal static int byj;

	[FixedAddressValueType]
	internal static int byl;

	[FixedAddressValueType]
	internal static int byn;

	[FixedAddressValueType]
	internal static int byp;

	[FixedAddressValueType]
	internal static int byr;

	[FixedAddressValueType]
	internal static int byt;

	[FixedAddressValueType]
	internal static int byv;

	[FixedAddressValueType]
	internal static int byx;

	[FixedAddressValueType]
	internal static int byz;

	[FixedAddressValueType]
	internal static int bzb;

	[FixedAddressValueType]
	internal static int bzd;

	[FixedAddressValueType]
	internal static int bzf;

	[FixedAddressValueType]
	internal static int bzh;

	[FixedAddressValueType]
	internal static int bzj;

	[FixedAddressValueType]
	internal static int bzl;

	[FixedAddressValueType]
	internal static int bzn;

	[FixedAddressValueType]
	internal static int bzp;

	[FixedAddressValueType]
	internal static int bzr;

	[FixedAddressValueType]
	internal static int bzt;

	[FixedAddressValueType]
	internal static int bzv;

	[FixedAddressValueType]
	internal static int bzx;

	[FixedAddressValueType]
	internal static int bzz;

	[FixedAddressValueType]
	internal static int cab;

	[FixedAddressValueType]
	internal static int cad;

	[FixedAddressValueType]
	internal static int caf;

	[FixedAddressValueType]
	internal static int cah;

	[FixedAddressValueType]
	internal static int caj;

	[FixedAddressValueType]
	internal static int cal;

	[FixedAddressValueType]
	internal static int can;

	[FixedAddressValueType]
	internal static int cap;

	[FixedAddressValueType]
	internal static int car;

	[FixedAddressValueType]
	internal static int cat;

	[FixedAddressValueType]
	internal static int cav;

	[FixedAddressValueType]
	internal static int cax;

	[FixedAddressValueType]
	internal static int caz;

	[FixedAddressValueType]
	internal static int cbb;

	[FixedAddressValueType]
	internal static int cbd;

	[FixedAddressValueType]
	internal static int cbf;

	[FixedAddressValueType]
	internal static int cbh;

	[FixedAddressValueType]
	internal static int cbj;

	[FixedAddressValueType]
	internal static int cbl;

	[FixedAddressValueType]
	internal static int cbn;

	[FixedAddressValueType]
	internal static int cbq;

	[FixedAddressValueType]
	internal static int cbs;

	[FixedAddressValueType]
	internal static int cbu;

	[FixedAddressValueType]
	internal static int cbw;

	[FixedAddressValueType]
	internal static int cby;

	[FixedAddressValueType]
	internal static int cca;

	[FixedAddressValueType]
	internal static int ccc;

	[FixedAddressValueType]
	internal static int cce;

	[FixedAddressValueType]
	internal static int ccg;

	[FixedAddressValueType]
	internal static int ccj;

	[FixedAddressValueType]
	internal static int ccl;

	[FixedAddressValueType]
	internal static int ccn;

	[FixedAddressValueType]
	internal static int ccp;

	[FixedAddressValueType]
	internal static int ccr;

	[FixedAddressValueType]
	internal static int cct;

	[FixedAddressValueType]
	internal static int ccv;

	[FixedAddressValueType]
	internal static int ccx;

	[FixedAddressValueType]
	internal static int ccz;

	[FixedAddressValueType]
	internal static int cdb;

	[FixedAddressValueType]
	internal static int cdd;

	[FixedAddressValueType]
	internal static int cdf;

	[FixedAddressValueType]
	internal static int cdh;

	[FixedAddressValueType]
	internal static int cdj;

	[FixedAddressValueType]
	internal static int cdl;

	[FixedAddressValueType]
	internal static int cdn;

	[FixedAddressValueType]
	internal static int cdp;

	[FixedAddressValueType]
	internal static int cdr;

	[FixedAddressValueType]
	internal static int cdt;

	[FixedAddressValueType]
	internal static int cdv;

	[FixedAddressValueType]
	internal static int cdx;

	[FixedAddressValueType]
	internal static int cdz;

	[FixedAddressValueType]
	internal static int ceb;

	[FixedAddressValueType]
	internal static int ced;

	[FixedAddressValueType]
	internal static int cef;

	[FixedAddressValueType]
	internal static int ceh;

	[FixedAddressValueType]
	internal static int cej;

	[FixedAddressValueType]
	internal static int cel;

	[FixedAddressValueType]
	internal static int cen;

	[FixedAddressValueType]
	internal static int cep;

	[FixedAddressValueType]
	internal static int cer;

	[FixedAddressValueType]
	internal static int cet;

	[FixedAddressValueType]
	internal static int cev;

	[FixedAddressValueType]
	internal static int cex;

	[FixedAddressValueType]
	internal static int cez;

	[FixedAddressValueType]
	internal static int cfb;

	[FixedAddressValueType]
	internal static int cfd;

	[FixedAddressValueType]
	internal static int cff;

	[FixedAddressValueType]
	internal static int cfh;

	[FixedAddressValueType]
	internal static int cfj;

	[FixedAddressValueType]
	internal static int cfl;

	[FixedAddressValueType]
	internal static int cfn;

	[FixedAddressValueType]
	internal static int cfp;

	[FixedAddressValueType]
	internal static int cfr;

	[FixedAddressValueType]
	internal static int cft;

	[FixedAddressValueType]
	internal static int cfv;

	[FixedAddressValueType]
	internal static int cfx;

	[FixedAddressValueType]
	internal static int cfz;

	[FixedAddressValueType]
	internal static int cgb;

	[FixedAddressValueType]
	internal static int cgd;

	[FixedAddressValueType]
	internal static int cgf;

	[FixedAddressValueType]
	internal static int cgh;

	[FixedAddressValueType]
	internal static int cgj;

	[FixedAddressValueType]
	internal static int cgl;

	[FixedAddressValueType]
	internal static int cgn;

	[FixedAddressValueType]
	internal static int cgp;

	[FixedAddressValueType]
	internal static int cgr;

	[FixedAddressValueType]
	internal static int cgt;

	[FixedAddressValueType]
	internal static int cgv;

	[FixedAddressValueType]
	internal static int cgx;

	[FixedAddressValueType]
	internal static int cgz;

	[FixedAddressValueType]
	internal static int chb;

	[FixedAddressValueType]
	internal static int chd;

	[FixedAddressValueType]
	internal static int chf;

	[FixedAddressValueType]
	internal static int chh;

	[FixedAddressValueType]
	internal static int chj;

	[FixedAddressValueType]
	internal static int chl;

	[FixedAddressValueType]
	internal static int chn;

	[FixedAddressValueType]
	internal static int chp;

	[FixedAddressValueType]
	internal static int chr;

	[FixedAddressValueType]
	internal static int cht;

	[FixedAddressValueType]
	internal static int chv;

	[FixedAddressValueType]
	internal static int chx;

	[FixedAddressValueType]
	internal static int chz;

	[FixedAddressValueType]
	internal static int cib;

	[FixedAddressValueType]
	internal static int cid;

	[FixedAddressValueType]
	internal static int cif;

	[FixedAddressValueType]
	internal static int cih;

	[FixedAddressValueType]
	internal static int cij;

	[FixedAddressValueType]
	internal static int cil;

	[FixedAddressValueType]
	internal static int cin;

	[FixedAddressValueType]
	internal static int cip;

	[FixedAddressValueType]
	internal static int cir;

	[FixedAddressValueType]
	internal static int cit;

	[FixedAddressValueType]
	internal static int civ;

	[FixedAddressValueType]
	internal static int cix;

	[FixedAddressValueType]
	internal static int ciz;

	[FixedAddressValueType]
	internal static int cjb;

	[FixedAddressValueType]
	internal static int cjd;

	[FixedAddressValueType]
	internal static int cjf;

	[FixedAddressValueType]
	internal static int cjh;

	[FixedAddressValueType]
	internal static int cjj;

	[FixedAddressValueType]
	internal static int cjl;

	[FixedAddressValueType]
	internal static int cjn;

	[FixedAddressValueType]
	internal static int cjp;

	[FixedAddressValueType]
	internal static int cjr;

	[FixedAddressValueType]
	internal static int cjt;

	[FixedAddressValueType]
	internal static int cjv;

	[FixedAddressValueType]
	internal static int cjx;

	[FixedAddressValueType]
	internal static int cjz;

	[FixedAddressValueType]
	internal static int ckb;

	[FixedAddressValueType]
	internal static int ckd;

	[FixedAddressValueType]
	internal static int ckf;

	[FixedAddressValueType]
	internal static int ckh;

	[FixedAddressValueType]
	internal static int ckj;

	[FixedAddressValueType]
	internal static int ckl;

	[FixedAddressValueType]
	internal static int ckn;

	[FixedAddressValueType]
	internal static int ckp;

	[FixedAddressValueType]
	internal static int ckr;

	[FixedAddressValueType]
	internal static int ckt;

	[FixedAddressValueType]
	internal static int ckv;

	[FixedAddressValueType]
	internal static int ckx;

	[FixedAddressValueType]
	internal static int ckz;

	[FixedAddressValueType]
	internal static int clb;

	[FixedAddressValueType]
	internal static int cld;

	[FixedAddressValueType]
	internal static int clf;

	[FixedAddressValueType]
	internal static int clh;

	[FixedAddressValueType]
	internal static int clj;

	[FixedAddressValueType]
	internal static int cll;

	[FixedAddressValueType]
	internal static int cln;

	[FixedAddressValueType]
	internal static int clp;

	[FixedAddressValueType]
	internal static int clr;

	[FixedAddressValueType]
	internal static int clt;

	[FixedAddressValueType]
	internal static int clv;

	[FixedAddressValueType]
	internal static int clx;

	[FixedAddressValueType]
	internal static int clz;

	[FixedAddressValueType]
	internal static int cmb;

	[FixedAddressValueType]
	internal static int cmd;

	[FixedAddressValueType]
	internal static int cmf;

	[FixedAddressValueType]
	internal static int cmh;

	[FixedAddressValueType]
	internal static int cmj;

	[FixedAddressValueType]
	internal static int cml;

	[FixedAddressValueType]
	internal static int cmn;

	[FixedAddressValueType]
	internal static int cmp;

	[FixedAddressValueType]
	internal static int cmr;

	[FixedAddressValueType]
	internal static int cmt;

	[FixedAddressValueType]
	internal static int cmv;

	[FixedAddressValueType]
	internal static int cmx;

	[FixedAddressValueType]
	internal static int cmz;

	[FixedAddressValueType]
	internal static int cnb;

	[FixedAddressValueType]
	internal static int cnd;

	[FixedAddressValueType]
	internal static int cnf;

	[FixedAddressValueType]
	internal static int cnh;

	[FixedAddressValueType]
	internal static int cnj;

	[FixedAddressValueType]
	internal static int cnl;

	[FixedAddressValueType]
	internal static int cnn;

	[FixedAddressValueType]
	internal static int cnp;

	[FixedAddressValueType]
	internal static int cnr;

	[FixedAddressValueType]
	internal static int cnt;

	[FixedAddressValueType]
	internal static int cnv;

	[FixedAddressValueType]
	internal static int cnx;

	[FixedAddressValueType]
	internal static int cnz;

	[FixedAddressValueType]
	internal static int cob;

	[FixedAddressValueType]
	internal static int cod;

	[FixedAddressValueType]
	internal static int cof;

	[FixedAddressValueType]
	internal static int coh;

	[FixedAddressValueType]
	internal static int coj;

	[FixedAddressValueType]
	internal static int col;

	[FixedAddressValueType]
	internal static int con;

	[FixedAddressValueType]
	internal static int cop;

	[FixedAddressValueType]
	internal static int cor;

	[FixedAddressValueType]
	internal static int cot;

	[FixedAddressValueType]
	internal static int cov;

	[FixedAddressValueType]
	internal static int cox;

	[FixedAddressValueType]
	internal static int coz;

	[FixedAddressValueType]
	internal static int cpb;

	[FixedAddressValueType]
	internal static int cpd;

	[FixedAddressValueType]
	internal static int cpf;

	[FixedAddressValueType]
	internal static int cph;

	[FixedAddressValueType]
	internal static int cpj;

	[FixedAddressValueType]
	internal static int cpl;

	[FixedAddressValueType]
	internal static int cpn;

	[FixedAddressValueType]
	internal static int cpp;

	[FixedAddressValueType]
	internal static int cpr;

	[FixedAddressValueType]
	internal static int cpt;

	[FixedAddressValueType]
	internal static int cpv;

	[FixedAddressValueType]
	internal static int cpx;

	[FixedAddressValueType]
	internal static int cpz;

	[FixedAddressValueType]
	internal static int cqb;

	[FixedAddressValueType]
	internal static int cqd;

	[FixedAddressValueType]
	internal static int cqf;

	[FixedAddressValueType]
	internal static int cqh;

	[FixedAddressValueType]
	internal static int cqj;

	[FixedAddressValueType]
	internal static int cql;

	[FixedAddressValueType]
	internal static int cqn;

	[FixedAddressValueType]
	internal static int cqp;

	[FixedAddressValueType]
	internal static int cqr;

	[FixedAddressValueType]
	internal static int cqt;

	[FixedAddressValueType]
	internal static int cqv;

	[FixedAddressValueType]
	internal static int cqx;

	[FixedAddressValueType]
	internal static int cqz;

	[FixedAddressValueType]
	internal static int crb;

	[FixedAddressValueType]
	internal static int crd;

	[FixedAddressValueType]
	internal static int crf;

	[FixedAddressValueType]
	internal static int crh;

	[FixedAddressValueType]
	internal static int crj;

	[FixedAddressValueType]
	internal static int crl;

	[FixedAddressValueType]
	internal static int crn;

	[FixedAddressValueType]
	internal static int crp;

	[FixedAddressValueType]
	internal static int crr;

	[FixedAddressValueType]
	internal static int crt;

	[FixedAddressValueType]
	internal static int crv;

	[FixedAddressValueType]
	internal static int crx;

	[FixedAddressValueType]
	internal static int crz;

	[FixedAddressValueType]
	internal static int csb;

	[FixedAddressValueType]
	internal static int csd;

	[FixedAddressValueType]
	internal static int csf;

	[FixedAddressValueType]
	internal static int csh;

	[FixedAddressValueType]
	internal static int csj;

	[FixedAddressValueType]
	internal static int csl;

	[FixedAddressValueType]
	internal static int csn;

	[FixedAddressValueType]
	internal static int csp;

	[FixedAddressValueType]
	internal static int csr;

	[FixedAddressValueType]
	internal static int cst;

	[FixedAddressValueType]
	internal static int csv;

	[FixedAddressValueType]
	internal static int csx;

	[FixedAddressValueType]
	internal static int csz;

	[FixedAddressValueType]
	internal static int ctb;

	[FixedAddressValueType]
	internal static int ctd;

	[FixedAddressValueType]
	internal static int ctf;

	[FixedAddressValueType]
	internal static int cth;

	[FixedAddressValueType]
	internal static int ctj;

	[FixedAddressValueType]
	internal static int ctl;

	[FixedAddressValueType]
	internal static int ctn;

	[FixedAddressValueType]
	internal static int ctp;

	[FixedAddressValueType]
	internal static int ctr;

	[FixedAddressValueType]
	internal static int ctt;

	[FixedAddressValueType]
	internal static int ctv;

	[FixedAddressValueType]
	internal static int ctx;

	[FixedAddressValueType]
	internal static int ctz;

	[FixedAddressValueType]
	internal static int cub;

	[FixedAddressValueType]
	internal static int cud;

	[FixedAddressValueType]
	internal static int cuf;

	[FixedAddressValueType]
	internal static int cuh;

	[FixedAddressValueType]
	internal static int cuj;

	[FixedAddressValueType]
	internal static int cul;

	[FixedAddressValueType]
	internal static int cun;

	[FixedAddressValueType]
	internal static int cup;

	[FixedAddressValueType]
	internal static int cur;

	[FixedAddressValueType]
	internal static int cut;

	[FixedAddressValueType]
	internal static int cuv;

	[FixedAddressValueType]
	internal static int cux;

	[FixedAddressValueType]
	internal static int cuz;

	[FixedAddressValueType]
	internal static int cvb;

	[FixedAddressValueType]
	internal static int cvd;

	[FixedAddressValueType]
	internal static int cvf;

	[FixedAddressValueType]
	internal static int cvh;

	[FixedAddressValueType]
	internal static int cvj;

	[FixedAddressValueType]
	internal static int cvl;

	[FixedAddressValueType]
	internal static int cvn;

	[FixedAddressValueType]
	internal static int cvp;

	[FixedAddressValueType]
	internal static int cvr;

	[FixedAddressValueType]
	internal static int cvt;

	[FixedAddressValueType]
	internal static int cvv;

	[FixedAddressValueType]
	internal static int cvx;

	[FixedAddressValueType]
	internal static int cvz;

	[FixedAddressValueType]
	internal static int cwb;

	[FixedAddressValueType]
	internal static int cwd;

	[FixedAddressValueType]
	internal static int cwf;

	[FixedAddressValueType]
	internal static int cwh;

	[FixedAddressValueType]
	internal static int cwj;

	[FixedAddressValueType]
	internal static int cwl;

	[FixedAddressValueType]
	internal static int cwn;

	[FixedAddressValueType]
	internal static int cwp;

	[FixedAddressValueType]
	internal static int cwr;

	[FixedAddressValueType]
	internal static int cwt;

	[FixedAddressValueType]
	internal static int cwv;

	[FixedAddressValueType]
	internal static int cwx;

	[FixedAddressValueType]
	internal static int cwz;

	[FixedAddressValueType]
	internal static int cxb;

	[FixedAddressValueType]
	internal static int cxd;

	[FixedAddressValueType]
	internal static int cxf;

	[FixedAddressValueType]
	internal static int cxh;

	[FixedAddressValueType]
	internal static int cxj;

	[FixedAddressValueType]
	internal static int cxl;

	[FixedAddressValueType]
	internal static int cxn;

	[FixedAddressValueType]
	internal static int cxp;

	[FixedAddressValueType]
	internal static int cxr;

	[FixedAddressValueType]
	internal static int cxt;

	[FixedAddressValueType]
	internal static int cxv;

	[FixedAddressValueType]
	internal static int cxx;

	[FixedAddressValueType]
	internal static int cxz;

	[FixedAddressValueType]
	internal static int cyb;

	[FixedAddressValueType]
	internal static int cyd;

	[FixedAddressValueType]
	internal static int cyf;

	[FixedAddressValueType]
	internal static int cyh;

	[FixedAddressValueType]
	internal static int cyj;

	[FixedAddressValueType]
	internal static int cyl;

	[FixedAddressValueType]
	internal static int cyn;

	[FixedAddressValueType]
	internal static int cyp;

	[FixedAddressValueType]
	internal static int cyr;

	[FixedAddressValueType]
	internal static int cyt;

	[FixedAddressValueType]
	internal static int cyv;

	[FixedAddressValueType]
	internal static int cyx;

	[FixedAddressValueType]
	internal static int cyz;

	[FixedAddressValueType]
	internal static int czb;

	[FixedAddressValueType]
	internal static int czd;

	[FixedAddressValueType]
	internal static int czf;

	[FixedAddressValueType]
	internal static int czh;

	[FixedAddressValueType]
	internal static int czj;

	[FixedAddressValueType]
	internal static int czl;

	[FixedAddressValueType]
	internal static int czn;

	[FixedAddressValueType]
	internal static int czp;

	[FixedAddressValueType]
	internal static int czr;

	/// <summary>
	/// Binds a C runtime export with the cdecl convention, where the caller pops the arguments. The
	/// result points to the calling thread's per-thread runtime data. It should be used only on the
	/// thread that obtained it, since each thread has its own block. The ReliabilityContract
	/// declares that the call will not corrupt state and will succeed, which lets the runtime allow
	/// it inside a constrained execution region.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_getptd")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern _tiddata* _getptd();

	/// <summary>
	/// No CallingConvention is given, so the default Winapi convention applies, which is stdcall on
	/// 32-bit Windows and matches kernel32's exports. This call reverses EncodePointer within the
	/// same process, so a value round-tripped through both returns the original pointer. Passing a
	/// value that this process never encoded gives back a meaningless address.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// Returns the value that pointer encoding produces for null. A stored encoded pointer can be
	/// compared against this value to spot an empty slot without decoding it first.
	/// SuppressUnmanagedCodeSecurity, as here and on the neighbouring imports, skips the per-call
	/// stack walk for unmanaged-code permission under code access security.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* _encoded_null();

	/// <summary>
	/// Obscures a pointer using a value private to the current process. Only DecodePointer in the
	/// same process recovers the original, so encoded values must not be handed to another process
	/// or stored past the process's life. It pairs with the DecodePointer declaration above.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// Releases the C runtime lock with the given index. Every _lock call must be matched by
	/// exactly one _unlock with the same number on the same thread. If the release sits in a
	/// finally block, an exception thrown between the two calls cannot leave the lock held and
	/// block other threads that ask for it.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_unlock")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _unlock(int _File);

	/// <summary>
	/// Blocks until the calling thread holds the C runtime lock with the given index. The int is
	/// passed straight through as the lock number. While the lock is held, any other thread calling
	/// _lock with the same index waits until the matching _unlock below.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_lock")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _lock(int _File);

	/// <summary>
	/// The window handle travels as an IntPtr. The native BOOL result is a 4-byte integer that the
	/// marshaler turns into bool, so any nonzero value reads as true. Windows can refuse to move a
	/// window to the foreground, and in that case this returns false, so callers cannot assume the
	/// window actually came forward.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
	public static extern bool SetForegroundWindow(IntPtr hWnd);

	/// <summary>
	/// Returns the operating system's id for the calling thread, which is not the same number as
	/// Thread.ManagedThreadId. The native return is an unsigned 32-bit value read here as int, so
	/// an id above 2147483647 would appear negative even though its bits are unchanged.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
	public static extern int GetCurrentThreadId();

	/// <summary>
	/// Lowers the loaded module's reference count and unloads the module once the count reaches
	/// zero. For example, loading a library twice and freeing it once keeps it in memory. Once the
	/// module is unloaded, every address obtained from GetProcAddress for it is invalid and must
	/// not be called. The BOOL result marshals to bool.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
	public static extern bool FreeLibrary(IntPtr hModule);

	/// <summary>
	/// No CharSet is given, so the procedure name is marshaled as an ANSI string, which is the only
	/// form this API accepts. The result is IntPtr.Zero when the module has no such export. A
	/// non-zero address must be called with the export's own calling convention and signature, and
	/// only while the module stays loaded.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
	public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

	/// <summary>
	/// The file name is marshaled as ANSI, the default when no CharSet is given. Because
	/// ExactSpelling defaults to false, the runtime can bind this to the ANSI-suffixed kernel32
	/// export. The result is IntPtr.Zero when the load fails. Each successful call raises the
	/// module's reference count, which FreeLibrary above lowers again.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
	public static extern IntPtr LoadLibrary(string lpFileName);

	/// <summary>
	/// Returns the window that has keyboard focus, but only if that window is attached to the
	/// calling thread's message queue. Otherwise it returns IntPtr.Zero, so a zero result can
	/// simply mean the focus belongs to another thread.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "GetFocus")]
	public static extern IntPtr GetFocus();

	/// <summary>
	/// Takes a metric index and returns its value. An unknown index returns 0, but some valid
	/// metrics are also 0, so a zero result alone does not show that the call failed.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
	public static extern int GetSystemMetrics(int nIndex);

	/// <summary>
	/// From here down, each C runtime import sets SetLastError = true. After each call, the
	/// marshaler saves the thread's last Win32 error, which Marshal.GetLastWin32Error can then
	/// read. Raw pointer parameters cross the boundary as-is with no copying, so the memory they
	/// point to must stay in place for the whole call.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __AdjustPointer(void* p0, PMD* p1);

	/// <summary>
	/// The EntryPoint gives the export's decorated name, and that exact string is what the runtime
	/// looks up. The C# name is only what managed code uses to call it. The function takes no
	/// arguments and returns nothing.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_inconsistency@@YAXXZ", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _inconsistency();

	/// <summary>
	/// Takes one untyped pointer and returns the native int result unchanged. No marshaling takes
	/// place in either direction.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _IsExceptionObjectToBeDestroyed(void* p0);

	/// <summary>
	/// Bound by its decorated export name, like _inconsistency above. It is the C runtime's
	/// terminate, which under the default handler ends the process, so code placed after a call to
	/// it should not be expected to run.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?terminate@@YAXXZ", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// Takes a pointer and an unsigned 32-bit byte count and returns a native int. The count is
	/// declared as uint, so a negative int passed by a caller would have to be cast, turning for
	/// example -1 into 4294967295.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_ValidateRead@@YAHPBXI@Z", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _ValidateRead(void* p0, uint p1);

	/// <summary>
	/// Takes a FrameInfo pointer and an untyped pointer and returns a FrameInfo pointer. The
	/// FrameInfo memory is passed by address, so it must not move while native code holds it.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern FrameInfo* _CreateFrameInfo(FrameInfo* p0, void* p1);

	/// <summary>
	/// Compares two NUL-terminated byte strings byte by byte and returns a negative, zero or
	/// positive int. For example, "abc" against "abd" gives a negative result because 'c' sorts
	/// before 'd'. Both pointers are passed raw, so each string must end in a zero byte or the scan
	/// runs past the buffer.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strcmp(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Has the same shape as _ValidateRead: a pointer and an unsigned byte count, with a native int
	/// result, and it is bound by its decorated export name.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_ValidateWrite@@YAHPAXI@Z", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _ValidateWrite(void* p0, uint p1);

	/// <summary>
	/// Takes the same FrameInfo pointer type that _CreateFrameInfo returns and produces no result.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _FindAndUnlinkFrame(FrameInfo* p0);

	/// <summary>
	/// Copies p2 bytes from p1 to p0 and returns p0. Unlike a plain copy, it gives the correct
	/// result when the two ranges overlap. For example, shifting bytes 0 to 2 of a buffer to
	/// positions 1 to 3 leaves the original three bytes intact at their new place.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	/// <summary>
	/// Takes a pointer to an exception-pointers record and returns the native int result directly.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Bound by its decorated name. "delete" is not a reserved word in C#, so it works as a method
	/// name here. It releases memory through the C runtime's operator delete, and passing null does
	/// nothing. The pointer must come from the matching C runtime allocator, not from a managed or
	/// Marshal allocation.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??3@YAXPAX@Z", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	/// <summary>
	/// Copies the NUL-terminated string at p2 into p0, where p1 is p0's capacity in bytes including
	/// the terminator. For example, "abc" needs 4 bytes, so p1 must be at least 4. It returns 0 on
	/// success and a nonzero error code when the source does not fit or a pointer is null.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	/// <summary>
	/// Takes two byte-string pointers, an int and an unsigned 16-bit value, and returns an untyped
	/// pointer. All four arguments pass through without marshaling.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __unDNameHelper(sbyte* p0, sbyte* p1, int p2, ushort p3);

	/// <summary>
	/// Counts the bytes before the first zero byte, not counting the terminator itself. For
	/// example, "abc" gives 3 and an empty string gives 0. The string must be terminated, or the
	/// count runs into whatever memory follows.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint strlen(sbyte* p0);

	/// <summary>
	/// Allocates p0 bytes from the C runtime heap and returns null when it cannot. The garbage
	/// collector does not track or move this memory, so it stays allocated until it is passed to
	/// the free declared below. Marshal.FreeHGlobal does not release it.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* malloc(uint p0);

	/// <summary>
	/// Returns a block from malloc to the C runtime heap, and passing null does nothing. Freeing
	/// the same block twice, or a pointer that malloc did not return, is undefined behaviour.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	/// <summary>
	/// C# char is a 16-bit UTF-16 unit, so the three char* arguments match native wide-character
	/// strings and pass through as raw addresses. Each must be null or point to a zero-terminated
	/// buffer. The last two arguments are unsigned 32-bit values.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _invoke_watson(char* p0, char* p1, char* p2, uint p3, uint p4);
}
}
