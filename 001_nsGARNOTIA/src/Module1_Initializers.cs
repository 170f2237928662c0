/*
 * Sets static fields of Module1, which are declared in other parts of the partial class, to fixed
 * integer literals, with one parameterless method per field. No method takes input, reads a field
 * or calls another method, so the methods can run in any order and any number of times; a repeated
 * call just writes the same value again. Until its method runs, a field keeps whatever value its
 * declaration or another writer gave it. The methods form two runs, efg through eot and eou
 * through fbc. From ero onward the second run repeats, in order, every value the first run sets.
 */
namespace nsGARNOTIA {
internal partial class Module1
{
    /// <summary>
    /// Each method body is one assignment of a constant, so it cannot fail or depend on state. From
    /// efg to eft the values rise by one from 71 to 84, and each method writes a different field.
    /// </summary>
    internal static void efg()
    {
        bvj = 71;
    }

    internal static void efh()
    {
        bvh = 72;
    }

    internal static void efi()
    {
        bvf = 73;
    }

    internal static void efj()
    {
        bvd = 74;
    }

    internal static void efk()
    {
        bvb = 75;
    }

    internal static void efl()
    {
        buz = 76;
    }

    internal static void efm()
    {
        bux = 77;
    }

    internal static void efn()
    {
        buv = 78;
    }

    internal static void efo()
    {
        but = 79;
    }

    internal static void efp()
    {
        bur = 80;
    }

    internal static void efq()
    {
        bup = 81;
    }

    internal static void efr()
    {
        bun = 82;
    }

    internal static void efs()
    {
        bul = 83;
    }

    internal static void eft()
    {
        buj = 84;
    }

    /// <summary>
    /// The count skips 85 here: eft sets 84 and efu sets 86. It skips 90 the same way between efx
    /// (89) and efy (91).
    /// </summary>
    internal static void efu()
    {
        buh = 86;
    }

    internal static void efv()
    {
        buf = 87;
    }

    internal static void efw()
    {
        bud = 88;
    }

    internal static void efx()
    {
        bub = 89;
    }

    internal static void efy()
    {
        btz = 91;
    }

    internal static void efz()
    {
        btx = 92;
    }

    /// <summary>
    /// ega to egd leave the small counts: they set 4096, then 8192, 8193 and 8194, which are 8192
    /// plus 0, 1 and 2, or 0x1000, 0x2000, 0x2001 and 0x2002 in hex.
    /// </summary>
    internal static void ega()
    {
        btv = 4096;
    }

    internal static void egb()
    {
        btt = 8192;
    }

    internal static void egc()
    {
        btr = 8193;
    }

    internal static void egd()
    {
        btp = 8194;
    }

    /// <summary>
    /// A new ascending count starts at 0 here and runs to ekq. It has gaps: egh sets 3 and egi sets
    /// 5, so 4 is absent, and egl sets 8 while egm sets 10, so 9 is absent.
    /// </summary>
    internal static void ege()
    {
        btn = 0;
    }

    internal static void egf()
    {
        btl = 1;
    }

    internal static void egg()
    {
        btj = 2;
    }

    internal static void egh()
    {
        bth = 3;
    }

    internal static void egi()
    {
        btf = 5;
    }

    internal static void egj()
    {
        btd = 6;
    }

    internal static void egk()
    {
        btb = 7;
    }

    internal static void egl()
    {
        bsz = 8;
    }

    internal static void egm()
    {
        bsx = 10;
    }

    internal static void egn()
    {
        bsv = 11;
    }

    internal static void ego()
    {
        bst = 12;
    }

    internal static void egp()
    {
        bsr = 13;
    }

    internal static void egq()
    {
        bsp = 14;
    }

    internal static void egr()
    {
        bsn = 15;
    }

    internal static void egs()
    {
        bsl = 16;
    }

    internal static void egt()
    {
        bsj = 17;
    }

    /// <summary>
    /// The list is not sorted by value at this point. egu sets 19 and egv sets 22 before egw, egx
    /// and egy set 18, 20 and 21, so code that looks a value up by position cannot assume ascending
    /// order.
    /// </summary>
    internal static void egu()
    {
        bsh = 19;
    }

    internal static void egv()
    {
        bsf = 22;
    }

    internal static void egw()
    {
        bsd = 18;
    }

    internal static void egx()
    {
        bsb = 20;
    }

    internal static void egy()
    {
        brz = 21;
    }

    internal static void egz()
    {
        brx = 24;
    }

    /// <summary>
    /// eha and ehb write the same value, 26, into two separate fields, brv and brt. Changing one
    /// method leaves the other field at 26. 25 is absent because egz sets 24 just before.
    /// </summary>
    internal static void eha()
    {
        brv = 26;
    }

    internal static void ehb()
    {
        brt = 26;
    }

    internal static void ehc()
    {
        brr = 27;
    }

    internal static void ehd()
    {
        brp = 28;
    }

    internal static void ehe()
    {
        brn = 29;
    }

    internal static void ehf()
    {
        brl = 30;
    }

    internal static void ehg()
    {
        brj = 31;
    }

    internal static void ehh()
    {
        brh = 32;
    }

    internal static void ehi()
    {
        brf = 33;
    }

    internal static void ehj()
    {
        brd = 34;
    }

    internal static void ehk()
    {
        brb = 35;
    }

    internal static void ehl()
    {
        bqz = 36;
    }

    /// <summary>
    /// ehl sets 36 and ehm sets 38, so 37 is absent. In the same way eho sets 40 and ehp sets 42,
    /// leaving 41 out.
    /// </summary>
    internal static void ehm()
    {
        bqx = 38;
    }

    internal static void ehn()
    {
        bqv = 39;
    }

    internal static void eho()
    {
        bqt = 40;
    }

    internal static void ehp()
    {
        bqr = 42;
    }

    internal static void ehq()
    {
        bqp = 43;
    }

    internal static void ehr()
    {
        bqn = 44;
    }

    internal static void ehs()
    {
        bql = 45;
    }

    internal static void eht()
    {
        bqj = 46;
    }

    internal static void ehu()
    {
        bqh = 47;
    }

    internal static void ehv()
    {
        bqf = 48;
    }

    internal static void ehw()
    {
        bqd = 49;
    }

    internal static void ehx()
    {
        bqb = 50;
    }

    internal static void ehy()
    {
        bpz = 51;
    }

    /// <summary>
    /// The steps widen here: after 51 from ehy the values go 55, 57, 61, 65, 68 and 70 before
    /// single steps resume at 71 with eif.
    /// </summary>
    internal static void ehz()
    {
        bpx = 55;
    }

    internal static void eia()
    {
        bpv = 57;
    }

    internal static void eib()
    {
        bpt = 61;
    }

    internal static void eic()
    {
        bpr = 65;
    }

    internal static void eid()
    {
        bpp = 68;
    }

    internal static void eie()
    {
        bpn = 70;
    }

    internal static void eif()
    {
        bpl = 71;
    }

    internal static void eig()
    {
        bpj = 72;
    }

    /// <summary>
    /// 73 is absent between eig (72) and eih (74), and 76 and 77 are absent between eii (75) and
    /// eij (78).
    /// </summary>
    internal static void eih()
    {
        bph = 74;
    }

    internal static void eii()
    {
        bpf = 75;
    }

    internal static void eij()
    {
        bpd = 78;
    }

    internal static void eik()
    {
        bpb = 80;
    }

    internal static void eil()
    {
        boz = 81;
    }

    internal static void eim()
    {
        box = 82;
    }

    internal static void ein()
    {
        bov = 83;
    }

    internal static void eio()
    {
        bot = 84;
    }

    internal static void eip()
    {
        bor = 85;
    }

    /// <summary>
    /// After eip sets 85 the values jump to 123 and rise by one to 136 at ejd. eje then jumps again
    /// to 160.
    /// </summary>
    internal static void eiq()
    {
        bop = 123;
    }

    internal static void eir()
    {
        bon = 124;
    }

    internal static void eis()
    {
        bol = 125;
    }

    internal static void eit()
    {
        boj = 126;
    }

    internal static void eiu()
    {
        boh = 127;
    }

    internal static void eiv()
    {
        bof = 128;
    }

    internal static void eiw()
    {
        bod = 129;
    }

    internal static void eix()
    {
        bob = 130;
    }

    internal static void eiy()
    {
        bnz = 131;
    }

    internal static void eiz()
    {
        bnx = 132;
    }

    internal static void eja()
    {
        bnv = 133;
    }

    internal static void ejb()
    {
        bnt = 134;
    }

    internal static void ejc()
    {
        bnr = 135;
    }

    internal static void ejd()
    {
        bnp = 136;
    }

    internal static void eje()
    {
        bnn = 160;
    }

    internal static void ejf()
    {
        bnl = 161;
    }

    internal static void ejg()
    {
        bnj = 162;
    }

    internal static void ejh()
    {
        bnh = 163;
    }

    internal static void eji()
    {
        bnf = 164;
    }

    internal static void ejj()
    {
        bnd = 165;
    }

    internal static void ejk()
    {
        bnb = 166;
    }

    internal static void ejl()
    {
        bmz = 167;
    }

    internal static void ejm()
    {
        bmx = 168;
    }

    internal static void ejn()
    {
        bmv = 169;
    }

    /// <summary>
    /// ejn sets 169 and ejo sets 171, so 170 is absent; the run stops at 173 with ejq.
    /// </summary>
    internal static void ejo()
    {
        bmt = 171;
    }

    internal static void ejp()
    {
        bmr = 172;
    }

    internal static void ejq()
    {
        bmp = 173;
    }

    /// <summary>
    /// ejr and ejs set 254 and 255 (0xFE and 0xFF). ejt and eju then both set 256 (0x100) in two
    /// different fields, bmj and bmh.
    /// </summary>
    internal static void ejr()
    {
        bmn = 254;
    }

    internal static void ejs()
    {
        bml = 255;
    }

    internal static void ejt()
    {
        bmj = 256;
    }

    internal static void eju()
    {
        bmh = 256;
    }

    internal static void ejv()
    {
        bmf = 257;
    }

    internal static void ejw()
    {
        bmd = 258;
    }

    internal static void ejx()
    {
        bmb = 259;
    }

    internal static void ejy()
    {
        blz = 260;
    }

    internal static void ejz()
    {
        blx = 261;
    }

    internal static void eka()
    {
        blv = 262;
    }

    internal static void ekb()
    {
        blt = 263;
    }

    /// <summary>
    /// ekc and ekd both set 265 in separate fields, blr and blp. 264 is absent because ekb sets
    /// 263.
    /// </summary>
    internal static void ekc()
    {
        blr = 265;
    }

    internal static void ekd()
    {
        blp = 265;
    }

    /// <summary>
    /// eke breaks the ascending run with 65535, which is 0xFFFF, the largest value that fits in 16
    /// unsigned bits. The run resumes at 269 with ekf, so no method in this file sets 266, 267 or
    /// 268.
    /// </summary>
    internal static void eke()
    {
        bln = 65535;
    }

    internal static void ekf()
    {
        bll = 269;
    }

    internal static void ekg()
    {
        blj = 270;
    }

    /// <summary>
    /// ekh and eki both set 271 in separate fields, blh and blf. ekj carries on with 272.
    /// </summary>
    internal static void ekh()
    {
        blh = 271;
    }

    internal static void eki()
    {
        blf = 271;
    }

    internal static void ekj()
    {
        bld = 272;
    }

    internal static void ekk()
    {
        blb = 273;
    }

    internal static void ekl()
    {
        bkz = 274;
    }

    internal static void ekm()
    {
        bkx = 275;
    }

    internal static void ekn()
    {
        bkv = 276;
    }

    internal static void eko()
    {
        bkt = 277;
    }

    internal static void ekp()
    {
        bkr = 278;
    }

    internal static void ekq()
    {
        bkp = 279;
    }

    /// <summary>
    /// ekq sets 279 and ekr jumps to 287; from there single steps run up to 297 at elb.
    /// </summary>
    internal static void ekr()
    {
        bkn = 287;
    }

    internal static void eks()
    {
        bkl = 288;
    }

    internal static void ekt()
    {
        bkj = 289;
    }

    internal static void eku()
    {
        bkh = 290;
    }

    internal static void ekv()
    {
        bkf = 291;
    }

    internal static void ekw()
    {
        bkd = 292;
    }

    internal static void ekx()
    {
        bkb = 293;
    }

    internal static void eky()
    {
        bjz = 294;
    }

    internal static void ekz()
    {
        bjx = 295;
    }

    internal static void ela()
    {
        bjv = 296;
    }

    internal static void elb()
    {
        bjt = 297;
    }

    /// <summary>
    /// After 297 the values jump to 306, and elc to eli cover 306 through 312 without gaps.
    /// </summary>
    internal static void elc()
    {
        bjr = 306;
    }

    internal static void eld()
    {
        bjp = 307;
    }

    internal static void ele()
    {
        bjn = 308;
    }

    internal static void elf()
    {
        bjl = 309;
    }

    internal static void elg()
    {
        bjj = 310;
    }

    internal static void elh()
    {
        bjh = 311;
    }

    internal static void eli()
    {
        bjf = 312;
    }

    /// <summary>
    /// elj sets 481 (0x1E1). elk sets 32768, which is 0x8000, bit 15 alone. ell then drops to 1024
    /// (0x400), so the run ends out of order.
    /// </summary>
    internal static void elj()
    {
        bjd = 481;
    }

    internal static void elk()
    {
        bjb = 32768;
    }

    internal static void ell()
    {
        biz = 1024;
    }

    /// <summary>
    /// elm to els set seven negative values: -4, -6, -8, -16, -20, -21 and -12. elt to elx repeat
    /// five of them (-4, -6, -8, -21 and -12) in separate fields, leaving out -16 and -20.
    /// </summary>
    internal static void elm()
    {
        bix = -4;
    }

    internal static void eln()
    {
        biv = -6;
    }

    internal static void elo()
    {
        bit = -8;
    }

    internal static void elp()
    {
        bir = -16;
    }

    internal static void elq()
    {
        bip = -20;
    }

    internal static void elr()
    {
        bin = -21;
    }

    internal static void els()
    {
        bil = -12;
    }

    internal static void elt()
    {
        bij = -4;
    }

    internal static void elu()
    {
        bih = -6;
    }

    internal static void elv()
    {
        bif = -8;
    }

    internal static void elw()
    {
        bid = -21;
    }

    internal static void elx()
    {
        bib = -12;
    }

    /// <summary>
    /// ely to emi each set a single bit. 1, 2, 8, 32, 64, 128, 512, 2048, 4096, 8192 and 16384 are
    /// bits 0, 1, 3, 5, 6, 7, 9, 11, 12, 13 and 14, so bits 2, 4, 8 and 10 are not used.
    /// </summary>
    internal static void ely()
    {
        bhz = 1;
    }

    internal static void elz()
    {
        bhx = 2;
    }

    internal static void ema()
    {
        bhv = 8;
    }

    internal static void emb()
    {
        bht = 32;
    }

    internal static void emc()
    {
        bhr = 64;
    }

    internal static void emd()
    {
        bhp = 128;
    }

    internal static void eme()
    {
        bhn = 512;
    }

    internal static void emf()
    {
        bhl = 2048;
    }

    internal static void emg()
    {
        bhj = 4096;
    }

    internal static void emh()
    {
        bhh = 8192;
    }

    internal static void emi()
    {
        bhf = 16384;
    }

    /// <summary>
    /// emj sets 0, a value with no bit set, between the single-bit run above and the high-bit run
    /// below.
    /// </summary>
    internal static void emj()
    {
        bhd = 0;
    }

    /// <summary>
    /// int.MinValue is -2147483648, the 32-bit pattern 0x80000000, where only the sign bit, bit 31,
    /// is set. emk through ena then set single bits from 31 down to 16, one per method, except for
    /// ems.
    /// </summary>
    internal static void emk()
    {
        bhb = int.MinValue;
    }

    internal static void eml()
    {
        bgz = 1073741824;
    }

    internal static void emm()
    {
        bgx = 536870912;
    }

    internal static void emn()
    {
        bgv = 268435456;
    }

    internal static void emo()
    {
        bgt = 134217728;
    }

    internal static void emp()
    {
        bgr = 67108864;
    }

    internal static void emq()
    {
        bgp = 33554432;
    }

    internal static void emr()
    {
        bgn = 16777216;
    }

    /// <summary>
    /// 12582912 is 0xC00000, bits 23 and 22 together, that is 8388608 + 4194304. Those are the
    /// values emt and emu set next, so once all three have run, bgl equals bgj | bgh.
    /// </summary>
    internal static void ems()
    {
        bgl = 12582912;
    }

    internal static void emt()
    {
        bgj = 8388608;
    }

    internal static void emu()
    {
        bgh = 4194304;
    }

    internal static void emv()
    {
        bgf = 2097152;
    }

    internal static void emw()
    {
        bgd = 1048576;
    }

    internal static void emx()
    {
        bgb = 524288;
    }

    internal static void emy()
    {
        bfz = 262144;
    }

    internal static void emz()
    {
        bfx = 131072;
    }

    internal static void ena()
    {
        bfv = 65536;
    }

    /// <summary>
    /// enb and enc set 131072 and 65536 again, the same values emz and ena put into bfx and bfv,
    /// this time in bft and bfr.
    /// </summary>
    internal static void enb()
    {
        bft = 131072;
    }

    internal static void enc()
    {
        bfr = 65536;
    }

    internal static void end()
    {
        bfp = 0;
    }

    internal static void ene()
    {
        bfn = 536870912;
    }

    internal static void enf()
    {
        bfl = 262144;
    }

    /// <summary>
    /// eng and enh both set 13565952, which is 0xCF0000: bits 16, 17, 18, 19, 22 and 23. As a sum
    /// that is 65536 + 131072 + 262144 + 524288 + 4194304 + 8388608.
    /// </summary>
    internal static void eng()
    {
        bfj = 13565952;
    }

    internal static void enh()
    {
        bfh = 13565952;
    }

    /// <summary>
    /// -2138570752 is the 32-bit pattern 0x80880000: the sign bit, plus 8388608 (bit 23) and 524288
    /// (bit 19). As a signed sum it is -2147483648 + 8912896.
    /// </summary>
    internal static void eni()
    {
        bff = -2138570752;
    }

    internal static void enj()
    {
        bfd = 1073741824;
    }

    /// <summary>
    /// enk to ent set single bits 0 and 2 through 10, that is 1, 4, 8 and so on up to 1024. Bit 1,
    /// the value 2, is not among them.
    /// </summary>
    internal static void enk()
    {
        bfb = 1;
    }

    internal static void enl()
    {
        bez = 4;
    }

    internal static void enm()
    {
        bex = 8;
    }

    internal static void enn()
    {
        bev = 16;
    }

    internal static void eno()
    {
        bet = 32;
    }

    internal static void enp()
    {
        ber = 64;
    }

    internal static void enq()
    {
        bep = 128;
    }

    internal static void enr()
    {
        ben = 256;
    }

    internal static void ens()
    {
        bel = 512;
    }

    internal static void ent()
    {
        bej = 1024;
    }

    internal static void enu()
    {
        beh = 4096;
    }

    /// <summary>
    /// From enu to eoc, single-bit values 4096, 8192 and 16384 alternate with 0 in env, enx and
    /// enz, so those three fields carry no bit.
    /// </summary>
    internal static void env()
    {
        bef = 0;
    }

    internal static void enw()
    {
        bed = 8192;
    }

    internal static void enx()
    {
        beb = 0;
    }

    internal static void eny()
    {
        bdz = 16384;
    }

    internal static void enz()
    {
        bdx = 0;
    }

    internal static void eoa()
    {
        bdv = 65536;
    }

    internal static void eob()
    {
        bdt = 131072;
    }

    internal static void eoc()
    {
        bdr = 262144;
    }

    /// <summary>
    /// 768 is 0x300 (512 + 256) and 392 is 0x188 (256 + 128 + 8). Both combine several bits, while
    /// their neighbours eoc and eof set one bit each.
    /// </summary>
    internal static void eod()
    {
        bdp = 768;
    }

    internal static void eoe()
    {
        bdn = 392;
    }

    internal static void eof()
    {
        bdl = 524288;
    }

    internal static void eog()
    {
        bdj = 1048576;
    }

    internal static void eoh()
    {
        bdh = 4194304;
    }

    /// <summary>
    /// 61536 is 0xF060 and 61455 is 0xF00F. Both have the top four bits 0xF000 of a 16-bit value
    /// set and differ only in the low byte, 0x60 against 0x0F.
    /// </summary>
    internal static void eoi()
    {
        bdf = 61536;
    }

    internal static void eoj()
    {
        bdd = 61455;
    }

    internal static void eok()
    {
        bdb = 0;
    }

    internal static void eol()
    {
        bcz = 1024;
    }

    /// <summary>
    /// eom and eon both set 2048 in separate fields, bcx and bcv, after eol sets 1024.
    /// </summary>
    internal static void eom()
    {
        bcx = 2048;
    }

    internal static void eon()
    {
        bcv = 2048;
    }

    internal static void eoo()
    {
        bct = 2;
    }

    internal static void eop()
    {
        bcr = 256;
    }

    /// <summary>
    /// eoq to eot close the first run with the four lowest bits, 1, 2, 4 and 8, one per method.
    /// </summary>
    internal static void eoq()
    {
        bcp = 1;
    }

    internal static void eor()
    {
        bcn = 2;
    }

    internal static void eos()
    {
        bcl = 4;
    }

    internal static void eot()
    {
        bcj = 8;
    }

    /// <summary>
    /// The second run starts here with a plain count: eou sets 0 and each following method adds
    /// one, up to 43 at eql, with no gaps.
    /// </summary>
    internal static void eou()
    {
        czp = 0;
    }

    internal static void eov()
    {
        czn = 1;
    }

    internal static void eow()
    {
        czl = 2;
    }

    internal static void eox()
    {
        czj = 3;
    }

    internal static void eoy()
    {
        czh = 4;
    }

    internal static void eoz()
    {
        czf = 5;
    }

    internal static void epa()
    {
        czd = 6;
    }

    internal static void epb()
    {
        czb = 7;
    }

    internal static void epc()
    {
        cyz = 8;
    }

    internal static void epd()
    {
        cyx = 9;
    }

    internal static void epe()
    {
        cyv = 10;
    }

    internal static void epf()
    {
        cyt = 11;
    }

    internal static void epg()
    {
        cyr = 12;
    }

    internal static void eph()
    {
        cyp = 13;
    }

    internal static void epi()
    {
        cyn = 14;
    }

    internal static void epj()
    {
        cyl = 15;
    }

    internal static void epk()
    {
        cyj = 16;
    }

    internal static void epl()
    {
        cyh = 17;
    }

    internal static void epm()
    {
        cyf = 18;
    }

    internal static void epn()
    {
        cyd = 19;
    }

    internal static void epo()
    {
        cyb = 20;
    }

    internal static void epp()
    {
        cxz = 21;
    }

    internal static void epq()
    {
        cxx = 22;
    }

    internal static void epr()
    {
        cxv = 23;
    }

    internal static void eps()
    {
        cxt = 24;
    }

    internal static void ept()
    {
        cxr = 25;
    }

    internal static void epu()
    {
        cxp = 26;
    }

    internal static void epv()
    {
        cxn = 27;
    }

    internal static void epw()
    {
        cxl = 28;
    }

    internal static void epx()
    {
        cxj = 29;
    }

    internal static void epy()
    {
        cxh = 30;
    }

    internal static void epz()
    {
        cxf = 31;
    }

    internal static void eqa()
    {
        cxd = 32;
    }

    internal static void eqb()
    {
        cxb = 33;
    }

    internal static void eqc()
    {
        cwz = 34;
    }

    internal static void eqd()
    {
        cwx = 35;
    }

    internal static void eqe()
    {
        cwv = 36;
    }

    internal static void eqf()
    {
        cwt = 37;
    }

    internal static void eqg()
    {
        cwr = 38;
    }

    internal static void eqh()
    {
        cwp = 39;
    }

    internal static void eqi()
    {
        cwn = 40;
    }

    internal static void eqj()
    {
        cwl = 41;
    }

    internal static void eqk()
    {
        cwj = 42;
    }

    internal static void eql()
    {
        cwh = 43;
    }

    /// <summary>
    /// The count breaks after 43. eqm, eqn, eqo and eqp set 7, 8, 32 and 33, values this run
    /// already gave to other fields through epb, epc, eqa and eqb. eqq then resumes at 44.
    /// </summary>
    internal static void eqm()
    {
        cwf = 7;
    }

    internal static void eqn()
    {
        cwd = 8;
    }

    internal static void eqo()
    {
        cwb = 32;
    }

    internal static void eqp()
    {
        cvz = 33;
    }

    internal static void eqq()
    {
        cvx = 44;
    }

    internal static void eqr()
    {
        cvv = 45;
    }

    internal static void eqs()
    {
        cvt = 46;
    }

    internal static void eqt()
    {
        cvr = 47;
    }

    internal static void equ()
    {
        cvp = 48;
    }

    internal static void eqv()
    {
        cvn = 49;
    }

    internal static void eqw()
    {
        cvl = 50;
    }

    internal static void eqx()
    {
        cvj = 51;
    }

    internal static void eqy()
    {
        cvh = 52;
    }

    internal static void eqz()
    {
        cvf = 53;
    }

    internal static void era()
    {
        cvd = 54;
    }

    internal static void erb()
    {
        cvb = 55;
    }

    internal static void erc()
    {
        cuz = 56;
    }

    internal static void erd()
    {
        cux = 57;
    }

    internal static void ere()
    {
        cuv = 58;
    }

    internal static void erf()
    {
        cut = 59;
    }

    internal static void erg()
    {
        cur = 60;
    }

    internal static void erh()
    {
        cup = 61;
    }

    internal static void eri()
    {
        cun = 62;
    }

    internal static void erj()
    {
        cul = 63;
    }

    /// <summary>
    /// erj sets 63 and erk jumps to 67, so 64, 65 and 66 are absent. Single steps then continue
    /// through 70 at ern.
    /// </summary>
    internal static void erk()
    {
        cuj = 67;
    }

    internal static void erl()
    {
        cuh = 68;
    }

    internal static void erm()
    {
        cuf = 69;
    }

    internal static void ern()
    {
        cud = 70;
    }

    /// <summary>
    /// From here to fbc, each method sets the same value, in the same order, as the matching method
    /// from efg onward. For example, ero and efg both set 71, esi and ega both set 4096, and fbc
    /// and eot both set 8. Nothing in these methods links the two lists, so editing a value in one
    /// list leaves the other list as it was.
    /// </summary>
    internal static void ero()
    {
        cub = 71;
    }

    internal static void erp()
    {
        ctz = 72;
    }

    internal static void erq()
    {
        ctx = 73;
    }

    internal static void err()
    {
        ctv = 74;
    }

    internal static void ers()
    {
        ctt = 75;
    }

    internal static void ert()
    {
        ctr = 76;
    }

    internal static void eru()
    {
        ctp = 77;
    }

    internal static void erv()
    {
        ctn = 78;
    }

    internal static void erw()
    {
        ctl = 79;
    }

    internal static void erx()
    {
        ctj = 80;
    }

    internal static void ery()
    {
        cth = 81;
    }

    internal static void erz()
    {
        ctf = 82;
    }

    internal static void esa()
    {
        ctd = 83;
    }

    internal static void esb()
    {
        ctb = 84;
    }

    internal static void esc()
    {
        csz = 86;
    }

    internal static void esd()
    {
        csx = 87;
    }

    internal static void ese()
    {
        csv = 88;
    }

    internal static void esf()
    {
        cst = 89;
    }

    internal static void esg()
    {
        csr = 91;
    }

    internal static void esh()
    {
        csp = 92;
    }

    /// <summary>
    /// esi to esl repeat 4096, 8192, 8193 and 8194, the same literals ega to egd set, written here
    /// into csn, csl, csj and csh.
    /// </summary>
    internal static void esi()
    {
        csn = 4096;
    }

    internal static void esj()
    {
        csl = 8192;
    }

    internal static void esk()
    {
        csj = 8193;
    }

    internal static void esl()
    {
        csh = 8194;
    }

    internal static void esm()
    {
        csf = 0;
    }

    internal static void esn()
    {
        csd = 1;
    }

    internal static void eso()
    {
        csb = 2;
    }

    internal static void esp()
    {
        crz = 3;
    }

    internal static void esq()
    {
        crx = 5;
    }

    internal static void esr()
    {
        crv = 6;
    }

    internal static void ess()
    {
        crt = 7;
    }

    internal static void est()
    {
        crr = 8;
    }

    internal static void esu()
    {
        crp = 10;
    }

    internal static void esv()
    {
        crn = 11;
    }

    internal static void esw()
    {
        crl = 12;
    }

    internal static void esx()
    {
        crj = 13;
    }

    internal static void esy()
    {
        crh = 14;
    }

    internal static void esz()
    {
        crf = 15;
    }

    internal static void eta()
    {
        crd = 16;
    }

    internal static void etb()
    {
        crb = 17;
    }

    internal static void etc()
    {
        cqz = 19;
    }

    internal static void etd()
    {
        cqx = 22;
    }

    internal static void ete()
    {
        cqv = 18;
    }

    internal static void etf()
    {
        cqt = 20;
    }

    internal static void etg()
    {
        cqr = 21;
    }

    internal static void eth()
    {
        cqp = 24;
    }

    internal static void eti()
    {
        cqn = 26;
    }

    internal static void etj()
    {
        cql = 26;
    }

    internal static void etk()
    {
        cqj = 27;
    }

    internal static void etl()
    {
        cqh = 28;
    }

    internal static void etm()
    {
        cqf = 29;
    }

    internal static void etn()
    {
        cqd = 30;
    }

    internal static void eto()
    {
        cqb = 31;
    }

    internal static void etp()
    {
        cpz = 32;
    }

    internal static void etq()
    {
        cpx = 33;
    }

    internal static void etr()
    {
        cpv = 34;
    }

    internal static void ets()
    {
        cpt = 35;
    }

    internal static void ett()
    {
        cpr = 36;
    }

    internal static void etu()
    {
        cpp = 38;
    }

    internal static void etv()
    {
        cpn = 39;
    }

    internal static void etw()
    {
        cpl = 40;
    }

    internal static void etx()
    {
        cpj = 42;
    }

    internal static void ety()
    {
        cph = 43;
    }

    internal static void etz()
    {
        cpf = 44;
    }

    internal static void eua()
    {
        cpd = 45;
    }

    internal static void eub()
    {
        cpb = 46;
    }

    internal static void euc()
    {
        coz = 47;
    }

    internal static void eud()
    {
        cox = 48;
    }

    internal static void eue()
    {
        cov = 49;
    }

    internal static void euf()
    {
        cot = 50;
    }

    internal static void eug()
    {
        cor = 51;
    }

    internal static void euh()
    {
        cop = 55;
    }

    internal static void eui()
    {
        con = 57;
    }

    internal static void euj()
    {
        col = 61;
    }

    internal static void euk()
    {
        coj = 65;
    }

    internal static void eul()
    {
        coh = 68;
    }

    internal static void eum()
    {
        cof = 70;
    }

    internal static void eun()
    {
        cod = 71;
    }

    internal static void euo()
    {
        cob = 72;
    }

    internal static void eup()
    {
        cnz = 74;
    }

    internal static void euq()
    {
        cnx = 75;
    }

    internal static void eur()
    {
        cnv = 78;
    }

    internal static void eus()
    {
        cnt = 80;
    }

    internal static void eut()
    {
        cnr = 81;
    }

    internal static void euu()
    {
        cnp = 82;
    }

    internal static void euv()
    {
        cnn = 83;
    }

    internal static void euw()
    {
        cnl = 84;
    }

    internal static void eux()
    {
        cnj = 85;
    }

    internal static void euy()
    {
        cnh = 123;
    }

    internal static void euz()
    {
        cnf = 124;
    }

    internal static void eva()
    {
        cnd = 125;
    }

    internal static void evb()
    {
        cnb = 126;
    }

    internal static void evc()
    {
        cmz = 127;
    }

    internal static void evd()
    {
        cmx = 128;
    }

    internal static void eve()
    {
        cmv = 129;
    }

    internal static void evf()
    {
        cmt = 130;
    }

    internal static void evg()
    {
        cmr = 131;
    }

    internal static void evh()
    {
        cmp = 132;
    }

    internal static void evi()
    {
        cmn = 133;
    }

    internal static void evj()
    {
        cml = 134;
    }

    internal static void evk()
    {
        cmj = 135;
    }

    internal static void evl()
    {
        cmh = 136;
    }

    internal static void evm()
    {
        cmf = 160;
    }

    internal static void evn()
    {
        cmd = 161;
    }

    internal static void evo()
    {
        cmb = 162;
    }

    internal static void evp()
    {
        clz = 163;
    }

    internal static void evq()
    {
        clx = 164;
    }

    internal static void evr()
    {
        clv = 165;
    }

    internal static void evs()
    {
        clt = 166;
    }

    internal static void evt()
    {
        clr = 167;
    }

    internal static void evu()
    {
        clp = 168;
    }

    internal static void evv()
    {
        cln = 169;
    }

    internal static void evw()
    {
        cll = 171;
    }

    internal static void evx()
    {
        clj = 172;
    }

    internal static void evy()
    {
        clh = 173;
    }

    internal static void evz()
    {
        clf = 254;
    }

    internal static void ewa()
    {
        cld = 255;
    }

    internal static void ewb()
    {
        clb = 256;
    }

    /// <summary>
    /// ewb and ewc both set 256, as ejt and eju do earlier, each into its own field.
    /// </summary>
    internal static void ewc()
    {
        ckz = 256;
    }

    internal static void ewd()
    {
        ckx = 257;
    }

    internal static void ewe()
    {
        ckv = 258;
    }

    internal static void ewf()
    {
        ckt = 259;
    }

    internal static void ewg()
    {
        ckr = 260;
    }

    internal static void ewh()
    {
        ckp = 261;
    }

    internal static void ewi()
    {
        ckn = 262;
    }

    internal static void ewj()
    {
        ckl = 263;
    }

    internal static void ewk()
    {
        ckj = 265;
    }

    internal static void ewl()
    {
        ckh = 265;
    }

    /// <summary>
    /// ewm repeats the 65535 (0xFFFF) of eke. ewn then resumes at 269, so this run also skips 266
    /// to 268.
    /// </summary>
    internal static void ewm()
    {
        ckf = 65535;
    }

    internal static void ewn()
    {
        ckd = 269;
    }

    internal static void ewo()
    {
        ckb = 270;
    }

    internal static void ewp()
    {
        cjz = 271;
    }

    internal static void ewq()
    {
        cjx = 271;
    }

    internal static void ewr()
    {
        cjv = 272;
    }

    internal static void ews()
    {
        cjt = 273;
    }

    internal static void ewt()
    {
        cjr = 274;
    }

    internal static void ewu()
    {
        cjp = 275;
    }

    internal static void ewv()
    {
        cjn = 276;
    }

    internal static void eww()
    {
        cjl = 277;
    }

    internal static void ewx()
    {
        cjj = 278;
    }

    internal static void ewy()
    {
        cjh = 279;
    }

    internal static void ewz()
    {
        cjf = 287;
    }

    internal static void exa()
    {
        cjd = 288;
    }

    internal static void exb()
    {
        cjb = 289;
    }

    /// <summary>
    /// exd continues the run from exb's 289 with 290; there is no method named exc in this file.
    /// </summary>
    internal static void exd()
    {
        ciz = 290;
    }

    internal static void exe()
    {
        cix = 291;
    }

    internal static void exf()
    {
        civ = 292;
    }

    internal static void exg()
    {
        cit = 293;
    }

    internal static void exh()
    {
        cir = 294;
    }

    internal static void exi()
    {
        cip = 295;
    }

    internal static void exj()
    {
        cin = 296;
    }

    internal static void exk()
    {
        cil = 297;
    }

    internal static void exl()
    {
        cij = 306;
    }

    internal static void exm()
    {
        cih = 307;
    }

    internal static void exn()
    {
        cif = 308;
    }

    internal static void exo()
    {
        cid = 309;
    }

    internal static void exp()
    {
        cib = 310;
    }

    internal static void exq()
    {
        chz = 311;
    }

    internal static void exr()
    {
        chx = 312;
    }

    internal static void exs()
    {
        chv = 481;
    }

    internal static void ext()
    {
        cht = 32768;
    }

    internal static void exu()
    {
        chr = 1024;
    }

    internal static void exv()
    {
        chp = -4;
    }

    internal static void exw()
    {
        chn = -6;
    }

    internal static void exx()
    {
        chl = -8;
    }

    internal static void exy()
    {
        chj = -16;
    }

    internal static void exz()
    {
        chh = -20;
    }

    internal static void eya()
    {
        chf = -21;
    }

    internal static void eyb()
    {
        chd = -12;
    }

    internal static void eyc()
    {
        chb = -4;
    }

    internal static void eyd()
    {
        cgz = -6;
    }

    internal static void eye()
    {
        cgx = -8;
    }

    internal static void eyf()
    {
        cgv = -21;
    }

    internal static void eyg()
    {
        cgt = -12;
    }

    internal static void eyh()
    {
        cgr = 1;
    }

    internal static void eyi()
    {
        cgp = 2;
    }

    internal static void eyj()
    {
        cgn = 8;
    }

    internal static void eyk()
    {
        cgl = 32;
    }

    internal static void eyl()
    {
        cgj = 64;
    }

    internal static void eym()
    {
        cgh = 128;
    }

    internal static void eyn()
    {
        cgf = 512;
    }

    internal static void eyo()
    {
        cgd = 2048;
    }

    internal static void eyp()
    {
        cgb = 4096;
    }

    internal static void eyq()
    {
        cfz = 8192;
    }

    internal static void eyr()
    {
        cfx = 16384;
    }

    internal static void eys()
    {
        cfv = 0;
    }

    /// <summary>
    /// eyt sets the sign-bit-only value int.MinValue (0x80000000), opening the same descending
    /// single-bit run that emk opens in the first run.
    /// </summary>
    internal static void eyt()
    {
        cft = int.MinValue;
    }

    internal static void eyu()
    {
        cfr = 1073741824;
    }

    internal static void eyv()
    {
        cfp = 536870912;
    }

    internal static void eyw()
    {
        cfn = 268435456;
    }

    internal static void eyx()
    {
        cfl = 134217728;
    }

    internal static void eyy()
    {
        cfj = 67108864;
    }

    internal static void eyz()
    {
        cfh = 33554432;
    }

    internal static void eza()
    {
        cff = 16777216;
    }

    /// <summary>
    /// ezb sets 12582912 (0xC00000), which equals cfb | cez once ezc and ezd have set 8388608 and
    /// 4194304.
    /// </summary>
    internal static void ezb()
    {
        cfd = 12582912;
    }

    internal static void ezc()
    {
        cfb = 8388608;
    }

    internal static void ezd()
    {
        cez = 4194304;
    }

    internal static void eze()
    {
        cex = 2097152;
    }

    internal static void ezf()
    {
        cev = 1048576;
    }

    internal static void ezg()
    {
        cet = 524288;
    }

    internal static void ezh()
    {
        cer = 262144;
    }

    internal static void ezi()
    {
        cep = 131072;
    }

    internal static void ezj()
    {
        cen = 65536;
    }

    internal static void ezk()
    {
        cel = 131072;
    }

    internal static void ezl()
    {
        cej = 65536;
    }

    internal static void ezm()
    {
        ceh = 0;
    }

    internal static void ezn()
    {
        cef = 536870912;
    }

    internal static void ezo()
    {
        ced = 262144;
    }

    internal static void ezp()
    {
        ceb = 13565952;
    }

    internal static void ezq()
    {
        cdz = 13565952;
    }

    /// <summary>
    /// ezr sets the same 0x80880000 pattern as eni: bits 31, 23 and 19, that is -2138570752 as a
    /// signed value.
    /// </summary>
    internal static void ezr()
    {
        cdx = -2138570752;
    }

    internal static void ezs()
    {
        cdv = 1073741824;
    }

    internal static void ezt()
    {
        cdt = 1;
    }

    internal static void ezu()
    {
        cdr = 4;
    }

    internal static void ezv()
    {
        cdp = 8;
    }

    internal static void ezw()
    {
        cdn = 16;
    }

    internal static void ezx()
    {
        cdl = 32;
    }

    internal static void ezy()
    {
        cdj = 64;
    }

    internal static void ezz()
    {
        cdh = 128;
    }

    internal static void faa()
    {
        cdf = 256;
    }

    internal static void fab()
    {
        cdd = 512;
    }

    internal static void fac()
    {
        cdb = 1024;
    }

    internal static void fad()
    {
        ccz = 4096;
    }

    internal static void fae()
    {
        ccx = 0;
    }

    internal static void faf()
    {
        ccv = 8192;
    }

    internal static void fag()
    {
        cct = 0;
    }

    internal static void fah()
    {
        ccr = 16384;
    }

    internal static void fai()
    {
        ccp = 0;
    }

    internal static void faj()
    {
        ccn = 65536;
    }

    internal static void fak()
    {
        ccl = 131072;
    }

    internal static void fal()
    {
        ccj = 262144;
    }

    /// <summary>
    /// fam and fan set 768 (0x300) and 392 (0x188), matching eod and eoe. far and fas later set
    /// 61536 (0xF060) and 61455 (0xF00F).
    /// </summary>
    internal static void fam()
    {
        ccg = 768;
    }

    internal static void fan()
    {
        cce = 392;
    }

    internal static void fao()
    {
        ccc = 524288;
    }

    internal static void fap()
    {
        cca = 1048576;
    }

    internal static void faq()
    {
        cby = 4194304;
    }

    internal static void far()
    {
        cbw = 61536;
    }

    internal static void fas()
    {
        cbu = 61455;
    }

    internal static void fat()
    {
        cbs = 0;
    }

    internal static void fau()
    {
        cbq = 1024;
    }

    internal static void fav()
    {
        cbn = 2048;
    }

    internal static void faw()
    {
        cbl = 2048;
    }

    internal static void fax()
    {
        cbj = 2;
    }

    internal static void fay()
    {
        cbh = 256;
    }

    /// <summary>
    /// faz to fbc set 1, 2, 4 and 8, the four lowest bits, and end the second run exactly as eoq to
    /// eot end the first.
    /// </summary>
    internal static void faz()
    {
        cbf = 1;
    }

    internal static void fba()
    {
        cbd = 2;
    }

    internal static void fbb()
    {
        cbb = 4;
    }

    internal static void fbc()
    {
        caz = 8;
    }
}
}
