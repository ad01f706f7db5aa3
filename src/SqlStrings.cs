/*
 * Holds the SQL text the data layer runs against the e-invoice tables: inserts, lookups and
 * updates for envelopes, invoices, responses, invoice headers, lines, notes, taxes, signature
 * registrations and archive rows, plus table-creation DDL and catalog probes. Statements
 * containing {0} are completed with string.Format and a table prefix, while those that name system
 * catalogs or a fixed database target one engine directly and take no prefix. Every value is
 * passed through a named @ parameter, so the caller binds one parameter per placeholder. Several
 * checks and DDL statements come in a SQL Server form and an Oracle form that differ only in
 * catalog views or column types.
 */
using System.Runtime.InteropServices;

namespace Dorlevel.EFatura.DataObjects
{
	/// <summary>
	/// Each {0} is a table-name prefix filled in before execution. It sits directly before the
	/// table name with no separator, so a non-empty prefix must end in its own dot or dots, e.g.
	/// "DORLEVEL.." for SQL Server or "DORLEVEL." for Oracle. In every INSERT, the column list and
	/// the VALUES list must keep the same count and order.
	/// </summary>
	[ComVisible(false)]
	public static class SqlStrings
	{
		#region INSERTS
		/// <summary>
		/// This is a two-column log write. With an empty prefix it becomes INSERT INTO
		/// TBLEFATURALOG(...), which resolves against the connection's default database and schema.
		/// </summary>
		public static readonly string InsertEFaturaLog = "INSERT INTO {0}TBLEFATURALOG(INFOLOG,TARIH) VALUES(@INFOLOG,@TARIH)";
		/// <summary>
		/// Writes one envelope row with 27 columns and 27 matching parameters, from SUBE_KODU
		/// through XMLBYTES. INCKEYNO is not listed, so its value is left to the database and read
		/// back through GetZarfInckeyNo. The table must already have XMLBYTES, which
		/// AlterZarfForXmlBytes adds when it is missing.
		/// </summary>
		public static readonly string InsertEFatZarf = @"INSERT INTO {0}TBLEFATZARF
                            (SUBE_KODU,ZARFID,CARI_KODU,TARIH,GUNCELLEMETARIHI,ZARFTIP,TIP,XMLVERI,DURUM,ACIKLAMA
                            ,KAYITYAPANKUL,KAYITTARIHI,DUZELTMEYAPANKUL ,DUZELTMETARIHI,YEDEK1,YEDEK2,YEDEK3,YEDEK4,
                            YEDEK5,YEDEK6,YEDEK7,YEDEK8,YEDEK9,YEDEK10,PROFILEID,XSLTVERI,XMLBYTES)
                            VALUES
                            (@SUBE_KODU,@ZARFID,@CARI_KODU,@TARIH,@GUNCELLEMETARIHI,@ZARFTIP,@TIP,@XMLVERI,@DURUM,@ACIKLAMA
                            ,@KAYITYAPANKUL,@KAYITTARIHI,@DUZELTMEYAPANKUL ,@DUZELTMETARIHI,@YEDEK1,@YEDEK2,@YEDEK3,@YEDEK4,
                            @YEDEK5,@YEDEK6,@YEDEK7,@YEDEK8,@YEDEK9,@YEDEK10,@PROFILEID,@XSLTVERI,@XMLBYTES)";
		/// <summary>
		/// Writes a response row with 20 columns, carrying both its own ZARFID and a REFZARFID. It
		/// is found again through GetEFatYanitByYanitId or GetEFatYanitByYedek3.
		/// </summary>
		public static readonly string InsertEFatYanit = @"INSERT INTO {0}TBLEFATYANIT
                            (YANITID,TARIH,XMLVERI,DURUM,ZARFID,REFZARFID,KAYITYAPANKUL,KAYITTARIHI,DUZELTMEYAPANKUL,
                            DUZELTMETARIHI,YEDEK1,YEDEK2,YEDEK3,YEDEK4,YEDEK5,YEDEK6,YEDEK7,YEDEK8,YEDEK9,YEDEK10)
                            VALUES
                           (@YANITID,@TARIH,@XMLVERI,@DURUM,@ZARFID,@REFZARFID,@KAYITYAPANKUL,@KAYITTARIHI,@DUZELTMEYAPANKUL,
                            @DUZELTMETARIHI,@YEDEK1,@YEDEK2,@YEDEK3,@YEDEK4,@YEDEK5,@YEDEK6,@YEDEK7,@YEDEK8,@YEDEK9,@YEDEK10)";
		/// <summary>
		/// Writes an invoice row with 31 columns. ZARFID, FTIRSIP and SUBE_KODU are the values
		/// GetEnvelopeInvoices compares with the envelope's ZARFID, TIP and SUBE_KODU, so an
		/// invoice is found under its envelope only when all three agree. UUID is the key that
		/// GetEFaturaInckeyNo reads back.
		/// </summary>
		public static readonly string InsertEFatura = @"INSERT INTO {0}TBLEFATURA
                            (SUBE_KODU,GIB_FATIRS_NO,FTIRSIP,FATIRS_NO,CARI_KODU,TARIH,GUNCELLEMETARIHI,XMLVERI,DURUM,ZARFID
                           ,YANITZARFID,KAYITYAPANKUL,KAYITTARIHI,DUZELTMEYAPANKUL,DUZELTMETARIHI,YEDEK1,YEDEK2,YEDEK3,YEDEK4,YEDEK5,YEDEK6
                           ,YEDEK7,YEDEK8,YEDEK9,YEDEK10,UUID,SENDERNAME,SENDERVNO,RESPONSECODE,YEDEK11,YEDEK12)
                            VALUES
                            (@SUBE_KODU,@GIB_FATIRS_NO,@FTIRSIP,@FATIRS_NO,@CARI_KODU,@TARIH,@GUNCELLEMETARIHI,@XMLVERI,@DURUM,@ZARFID
                           ,@YANITZARFID,@KAYITYAPANKUL,@KAYITTARIHI,@DUZELTMEYAPANKUL,@DUZELTMETARIHI,@YEDEK1,@YEDEK2,@YEDEK3,@YEDEK4,@YEDEK5,@YEDEK6
                           ,@YEDEK7,@YEDEK8,@YEDEK9,@YEDEK10,@UUID,@SENDERNAME,@SENDERVNO,@RESPONSECODE,@YEDEK11,@YEDEK12)";
		#endregion

		#region GETS

		/// <summary>
		/// Matches on ZARFID, SUBE_KODU and TIP together, so a row with the same ZARFID under
		/// another branch or TIP is not returned.
		/// </summary>
		public static readonly string GetEnvelopeWithBranch = "SELECT * FROM {0}TBLEFATZARF WHERE ZARFID=@ZARFID AND SUBE_KODU=@SUBE_KODU AND TIP=@TIP";
		/// <summary>
		/// Looks up an envelope by INCKEYNO, which no insert here supplies. It comes from
		/// GetZarfInckeyNo, GetNotDownloadedEnvelopes or GetToBeMigratedEnvelopes.
		/// </summary>
		public static readonly string GetEnvelopeWithInckeyNo = "SELECT * FROM {0}TBLEFATZARF WHERE INCKEYNO=@INCKEYNO";
		/// <summary>
		/// Unlike GetEnvelopeWithBranch, this has no TIP filter, so YEDEK3 changes on every row
		/// with this ZARFID in the branch, whatever its TIP.
		/// </summary>
		public static readonly string UpdateEnvelopeResponseState = "UPDATE {0}TBLEFATZARF SET YEDEK3=@YEDEK3 WHERE ZARFID=@ZARFID AND SUBE_KODU=@SUBE_KODU";
		/// <summary>
		/// Filters on ZARFID alone. If that ZARFID exists under several branches or types, several
		/// INCKEYNO values come back, and a scalar read keeps only the first row.
		/// </summary>
		public static readonly string GetZarfInckeyNo = "SELECT INCKEYNO FROM {0}TBLEFATZARF WHERE ZARFID=@ZARFID";
		/// <summary>
		/// When no invoice has the UUID, no row comes back, and ExecuteScalar reports that as null
		/// rather than throwing.
		/// </summary>
		public static readonly string GetEFaturaInckeyNo = "SELECT INCKEYNO FROM {0}TBLEFATURA WHERE UUID=@UUID";
        /// <summary>
        /// The header insert joins a regular string, whose \r\n and spaces are only layout, to a
        /// verbatim string. The two halves must keep the column list and VALUES list at 59 names
        /// each, including the seven KDVnO/KDVnT pairs.
        /// </summary>
        public static readonly string InsertEFatMas = "INSERT INTO {0}TBLEFATMAS\r\n                            " +
												   @"(EFATINCKEYNO,FATIRS_NO,CARIKOD,FTIRSIP,CARI_ISIM,TARIH,DOVIZTIP,DOVIZTUTAR,GENELTOPLAM,BRUTTUTAR,DOVIZBRUTTUTAR,KDV,DOVIZKDV,OTV,DOVIZOTV,KDV1O
                            ,KDV1T,KDV2O,KDV2T,KDV3O,KDV3T,KDV4O,KDV4T,KDV5O,KDV5T,KDV6O,KDV6T,KDV7O,KDV7T,CARI_VERGINUMARASI,CARI_TCKIMLIKNO,CARI_VERGIDAIRESI,CARI_ADRES
                            ,CARI_ULKEKODU,CARI_IL,CARI_ILCE,DURUM,UUID,SENDERNAME,SENDERVNO,RESPONSECODE,YEDEK11,YEDEK12,PROFILEID,SUBE_KODU,SIPARISNO,SIPARIS_TARIH,TIPI,OTVTIP
                            ,C_YEDEK1,C_YEDEK2,D_YEDEK1,D_YEDEK2,F_YEDEK1,F_YEDEK2,I_YEDEK1,I_YEDEK2,S_YEDEK1,S_YEDEK2) 
                            VALUES
                            (@EFATINCKEYNO,@FATIRS_NO,@CARIKOD,@FTIRSIP,@CARI_ISIM,@TARIH,@DOVIZTIP,@DOVIZTUTAR,@GENELTOPLAM,@BRUTTUTAR,@DOVIZBRUTTUTAR,@KDV,@DOVIZKDV,@OTV,@DOVIZOTV,@KDV1O
                            ,@KDV1T,@KDV2O,@KDV2T,@KDV3O,@KDV3T,@KDV4O,@KDV4T,@KDV5O,@KDV5T,@KDV6O,@KDV6T,@KDV7O,@KDV7T,@CARI_VERGINUMARASI,@CARI_TCKIMLIKNO,@CARI_VERGIDAIRESI,@CARI_ADRES
                            ,@CARI_ULKEKODU,@CARI_IL,@CARI_ILCE,@DURUM,@UUID,@SENDERNAME,@SENDERVNO,@RESPONSECODE,@YEDEK11,@YEDEK12,@PROFILEID,@SUBE_KODU,@SIPARISNO,@SIPARIS_TARIH,@TIPI,@OTVTIP
                            ,@C_YEDEK1,@C_YEDEK2,@D_YEDEK1,@D_YEDEK2,@F_YEDEK1,@F_YEDEK2,@I_YEDEK1,@I_YEDEK2,@S_YEDEK1,@S_YEDEK2)";
		/// <summary>
		/// Writes one line-item row with 28 columns. A header's lines, notes and taxes are linked
		/// only by binding the same EFATMASINC value in this insert, the note insert and both tax
		/// inserts.
		/// </summary>
		public static readonly string InserEFatKalem = "INSERT INTO {0}TBLEFATKALEM \r\n                            " +
													@"(EFATMASINC,STOK_KODU,STOK_ADI,STRA_BF,STRA_DOVTIP,STRA_GCMIK,STRA_DOVFIAT,OLCUBR,KDV,IRSALIYENO,IRSALIYE_TARIH,
						    ISKTUT,ISKACIK,ACIKLAMA,C_YEDEK1,C_YEDEK2,D_YEDEK1,D_YEDEK2,F_YEDEK1,F_YEDEK2,I_YEDEK1,I_YEDEK2,S_YEDEK1,S_YEDEK2,URETICI_KODU,ALICI_STOK_KODU,OIVORAN,OIVTUTAR) 
                            VALUES
                            (@EFATMASINC,@STOK_KODU,@STOK_ADI,@STRA_BF,@STRA_DOVTIP,@STRA_GCMIK,@STRA_DOVFIAT,@OLCUBR,@KDV,@IRSALIYENO,@IRSALIYE_TARIH,
                            @ISKTUT,@ISKACIK,@ACIKLAMA,@C_YEDEK1,@C_YEDEK2,@D_YEDEK1,@D_YEDEK2,@F_YEDEK1,@F_YEDEK2,@I_YEDEK1,@I_YEDEK2,@S_YEDEK1,@S_YEDEK2,@URETICI_KODU,@ALICI_STOK_KODU,@OIVORAN,@OIVTUTAR)";
		/// <summary>
		/// Writes a five-column note row, one execution per note, grouped under a header by
		/// EFATMASINC like the line and tax rows.
		/// </summary>
		public static readonly string InserEfatNote = "INSERT INTO {0}TBLEFATNOTES(EFATMASINC,TAG,CAPTION,DESCRIPTION,NOTE) VALUES (@EFATMASINC,@TAG,@CAPTION,@DESCRIPTION,@NOTE)";
		/// <summary>
		/// Lists the branch's TIP 2 envelopes whose YEDEK4 is not 1. The IS NULL test is needed
		/// because YEDEK4&lt;&gt;1 is unknown for NULL in SQL, and without it rows never marked
		/// would drop out. UpdateZarfAsDownloaded sets YEDEK4=1 to remove a row from this list.
		/// </summary>
		public static readonly string GetNotDownloadedEnvelopes = "SELECT INCKEYNO,KAYITTARIHI,ZARFID FROM {0}TBLEFATZARF WHERE TIP=2 AND (YEDEK4 IS NULL OR YEDEK4<>1) AND SUBE_KODU=@SUBE_KODU";
		/// <summary>
		/// Returns both the text and the binary form. After MigrateZarf, XMLVERI holds a single
		/// space, so the XML then lives in XMLBYTES alone.
		/// </summary>
		public static readonly string GetEnvelopeXml = "SELECT XMLVERI,XMLBYTES FROM {0}TBLEFATZARF WHERE INCKEYNO=@INCKEYNO";
		/// <summary>
		/// Selects the same two columns by ZARFID instead of INCKEYNO, with no branch or TIP
		/// filter, so more than one row can match.
		/// </summary>
		public static readonly string GetEnvelopeXmlByZarfId = "SELECT XMLVERI,XMLBYTES FROM {0}TBLEFATZARF WHERE ZARFID=@ZARFID";
		/// <summary>
		/// Marks one envelope so GetNotDownloadedEnvelopes skips it. Running it again leaves the
		/// row unchanged.
		/// </summary>
		public static readonly string UpdateZarfAsDownloaded = "UPDATE {0}TBLEFATZARF SET YEDEK4=1 WHERE INCKEYNO=@INCKEYNO";
		/// <summary>
		/// Reads the PATH stored for one branch. An empty result means that branch has no
		/// TBLEFATPRM row.
		/// </summary>
		public static readonly string GetEnvelopePath = "SELECT PATH FROM {0}TBLEFATPRM WHERE SUBE_KODU=@SUBE_KODU";
        /// <summary>
        /// Has no filter, so it returns one PATH per TBLEFATPRM row across all branches.
        /// </summary>
        public static readonly string GetEnvelopePaths = "SELECT PATH FROM {0}TBLEFATPRM";
		public static readonly string GetCollation = "SELECT collation_name,@@version Version FROM sys.databases WHERE name = @DATABASENAME";
		/// <summary>
		/// COUNT(*) always yields exactly one row, so an unknown branch gives 0 rather than an
		/// empty result.
		/// </summary>
		public static readonly string BranchExist = "SELECT COUNT(*) FROM {0}TBLSUBELER WHERE SUBE_KODU=@SUBE_KODU";
		/// <summary>
		/// Returns the invoices of the envelope with this INCKEYNO, with the envelope's PROFILEID
		/// placed before every invoice column. string.Format fills both {0} occurrences with the
		/// same prefix. An invoice whose FTIRSIP differs from the envelope's TIP is left out by the
		/// join.
		/// </summary>
		public static readonly string GetEnvelopeInvoices = @"SELECT    Z.PROFILEID,F.*
                                                                        FROM    {0}TBLEFATZARF Z
                                                                                INNER JOIN {0}TBLEFATURA F ON Z.ZARFID = F.ZARFID
                                                                                                            AND Z.TIP = F.FTIRSIP
                                                                                                            AND Z.SUBE_KODU = F.SUBE_KODU
                                                                        WHERE   Z.INCKEYNO = @INCKEYNO";

		#endregion

        #region EImza

        /// <summary>
        /// Inserts all 26 columns of TBLEIMZAREG as defined by the DDL below. The UNIQUE constraint
        /// on COMPUTERNAME, SIRKET and ISLETME_KODU makes a second insert for the same triple fail.
        /// Running DeleteEImzaReg with that triple first clears the way. TEST and SEAL_USAGE are
        /// NOT NULL, so they need values.
        /// </summary>
        public static readonly string InsertEImzaReg = "INSERT INTO {0}TBLEIMZAREG\r\n                            " +
                                                    @"(COMPUTERNAME,SIRKET,ISLETME_KODU,TEST,SEAL_USAGE,SEAL_LIBRARY,SEAL_PASSWORD,SLOTID,CERTIFICATE_HANDLE,PUBLICKEY_HANDLE,PRIVATEKEY_HANDLE,
							INTEGRATOR_USER,INTEGRATOR_PASSWORD,INTEGRATOR_VERSION,INTEGRATOR_BRANCH,INTEGRATOR_OLDDATA,C_YEDEK1,C_YEDEK2,D_YEDEK1,D_YEDEK2,F_YEDEK1,F_YEDEK2,
                            I_YEDEK1,I_YEDEK2,S_YEDEK1,S_YEDEK2) 
                            VALUES
                            (@COMPUTERNAME,@SIRKET,@ISLETME_KODU,@TEST,@SEAL_USAGE,@SEAL_LIBRARY,@SEAL_PASSWORD,@SLOTID,@CERTIFICATE_HANDLE,@PUBLICKEY_HANDLE,@PRIVATEKEY_HANDLE,
							@INTEGRATOR_USER,@INTEGRATOR_PASSWORD,@INTEGRATOR_VERSION,@INTEGRATOR_BRANCH,@INTEGRATOR_OLDDATA,@C_YEDEK1,@C_YEDEK2,@D_YEDEK1,@D_YEDEK2,@F_YEDEK1,@F_YEDEK2,
                            @I_YEDEK1,@I_YEDEK2,@S_YEDEK1,@S_YEDEK2)";

        /// <summary>
        /// Deletes at most one row, because the three columns in the filter form the table's unique
        /// key.
        /// </summary>
        public static readonly string DeleteEImzaReg = "DELETE FROM {0}TBLEIMZAREG WHERE COMPUTERNAME=@COMPUTERNAME AND SIRKET=@SIRKET AND ISLETME_KODU=@ISLETME_KODU";
        /// <summary>
        /// Uses the same unique key as the delete, so it returns zero or one row.
        /// </summary>
        public static readonly string GetEImzaReg = "SELECT * FROM {0}TBLEIMZAREG WHERE COMPUTERNAME=@COMPUTERNAME AND SIRKET=@SIRKET AND ISLETME_KODU=@ISLETME_KODU";
        /// <summary>
        /// Returns every registration for one machine, across all SIRKET and ISLETME_KODU values.
        /// </summary>
        public static readonly string GetAllEImzaRegByComputer = "SELECT * FROM {0}TBLEIMZAREG WHERE COMPUTERNAME=@COMPUTERNAME";
        /// <summary>
        /// Returns every registration, with no filter.
        /// </summary>
        public static readonly string GetAllEImzaReg = "SELECT * FROM {0}TBLEIMZAREG";

        /// <summary>
        /// Uses the fixed DORLEVEL database with its default schema ("..") rather than {0}. This
        /// DDL is for SQL Server only.
        /// </summary>
        public static readonly string CreateEImzaRegSql =
                                               @"
                                                            CREATE TABLE DORLEVEL..TBLEIMZAREG
                                                            (
	                                                              CONSTRAINT TBLEIMZAREG_UKEY UNIQUE (COMPUTERNAME,SIRKET,ISLETME_KODU),
                                                                  COMPUTERNAME VARCHAR(50) NOT NULL,
                                                                  SIRKET VARCHAR(30) NOT NULL,
                                                                  ISLETME_KODU SMALLINT NOT NULL ,
                                                                  TEST BIT NOT NULL ,
                                                                  SEAL_USAGE BIT NOT NULL ,
                                                                  SEAL_LIBRARY VARCHAR(255) ,
                                                                  SEAL_PASSWORD VARCHAR(255) ,
                                                                  SLOTID INT NULL ,
                                                                  CERTIFICATE_HANDLE INT NULL ,
                                                                  PUBLICKEY_HANDLE INT NULL ,
                                                                  PRIVATEKEY_HANDLE INT NULL ,
                                                                  INTEGRATOR_USER VARCHAR(50) ,
                                                                  INTEGRATOR_PASSWORD VARCHAR(255) ,
                                                                  INTEGRATOR_VERSION VARCHAR(50) ,
                                                                  INTEGRATOR_BRANCH SMALLINT NULL ,
                                                                  INTEGRATOR_OLDDATA VARCHAR(30),
                                                                  C_YEDEK1 CHAR(1) ,
                                                                  C_YEDEK2 CHAR(1) ,
                                                                  D_YEDEK1 DATETIME NULL ,
                                                                  D_YEDEK2 DATETIME NULL ,
                                                                  F_YEDEK1 DECIMAL(28, 8) NULL ,
                                                                  F_YEDEK2 DECIMAL(28, 8) NULL ,
                                                                  I_YEDEK1 INT NULL ,
                                                                  I_YEDEK2 INT NULL ,
                                                                  S_YEDEK1 VARCHAR(50) ,
                                                                  S_YEDEK2 VARCHAR(50)
                                                                )";
        
        /// <summary>
        /// Oracle counterpart under the DORLEVEL schema. BIT becomes NUMBER(1) and DATETIME becomes
        /// DATE.
        /// </summary>
        public static readonly string CreateEImzaRegOra =
                                               @"
                                                            CREATE TABLE DORLEVEL.TBLEIMZAREG
                                                            (
                                                                  CONSTRAINT TBLEIMZAREG_UKEY UNIQUE (COMPUTERNAME,SIRKET,ISLETME_KODU),
                                                                  COMPUTERNAME VARCHAR2(50) NOT NULL,
                                                                  SIRKET VARCHAR2(30) NOT NULL,
                                                                  ISLETME_KODU NUMBER(5) NOT NULL ,
                                                                  TEST NUMBER(1) NOT NULL ,
                                                                  SEAL_USAGE NUMBER(1) NOT NULL ,
                                                                  SEAL_LIBRARY VARCHAR2(255) ,
                                                                  SEAL_PASSWORD VARCHAR2(255) ,
                                                                  SLOTID NUMBER NULL ,
                                                                  CERTIFICATE_HANDLE NUMBER NULL ,
                                                                  PUBLICKEY_HANDLE NUMBER NULL ,
                                                                  PRIVATEKEY_HANDLE NUMBER NULL ,
                                                                  INTEGRATOR_USER VARCHAR2(50) ,
                                                                  INTEGRATOR_PASSWORD VARCHAR2(255) ,
                                                                  INTEGRATOR_VERSION VARCHAR2(50) ,
                                                                  INTEGRATOR_BRANCH NUMBER(5) NULL ,
                                                                  INTEGRATOR_OLDDATA VARCHAR2(30),
                                                                  C_YEDEK1 CHAR(1) ,
                                                                  C_YEDEK2 CHAR(1) ,
                                                                  D_YEDEK1 DATE NULL ,
                                                                  D_YEDEK2 DATE NULL ,
                                                                  F_YEDEK1 NUMBER(28, 8) NULL ,
                                                                  F_YEDEK2 NUMBER(28, 8) NULL ,
                                                                  I_YEDEK1 NUMBER NULL ,
                                                                  I_YEDEK2 NUMBER NULL ,
                                                                  S_YEDEK1 VARCHAR2(50) ,
                                                                  S_YEDEK2 VARCHAR2(50)
                                                                ) ";   

        /// <summary>
        /// SQL Server probe for the type name of CERTIFICATE_HANDLE in TBLEIMZAREG. It returns int
        /// for a table built by CreateEImzaRegSql, and no row when the table or column is absent.
        /// </summary>
        public static readonly string CheckTblEImzaRegSql = @"SELECT TY.name CTYPE FROM
	          DORLEVEL.SYS.tables T INNER JOIN DORLEVEL.SYS.columns C ON T.object_id=C.object_id
	          INNER JOIN DORLEVEL.sys.types TY ON TY.system_type_id=C.system_type_id
	          WHERE T.name='TBLEIMZAREG' AND C.name='CERTIFICATE_HANDLE'";
        
        /// <summary>
        /// Oracle probe that appends DATA_PRECISION to DATA_TYPE. Oracle's || treats the null from
        /// TO_CHAR(NULL) as empty, so a plain NUMBER column, as CreateEImzaRegOra defines it,
        /// yields NUMBER, while a NUMBER(10) column would yield NUMBER10. Names are uppercase
        /// because Oracle stores unquoted identifiers that way.
        /// </summary>
        public static readonly string CheckTblEImzaRegOra =
                                               @"SELECT DATA_TYPE || TO_CHAR(DATA_PRECISION) CTYPE from ALL_TAB_COLUMNS WHERE table_name='TBLEIMZAREG' AND COLUMN_NAME='CERTIFICATE_HANDLE' AND OWNER='DORLEVEL'";   

        /// <summary>
        /// Sorted by SIRKETYILI descending, so the first row carries the most recent year.
        /// </summary>
        public static readonly string GetSirketler30 = "SELECT SIRKET,SIRKETYILI FROM {0}SIRKETLER30 ORDER BY SIRKETYILI DESC";
        /// <summary>
        /// Keeps only rows with AKTIF='E' and a non-negative ISLETME_KODU, in ascending code order.
        /// </summary>
        public static readonly string GetTblIsletmeler = "SELECT ISLETME_KODU,ADI FROM {0}TBLISLETMELER WHERE ISLETME_KODU>=0 AND AKTIF='E' ORDER BY ISLETME_KODU";

        #endregion

        #region Taxes
        /// <summary>
        /// Writes a header-level tax row with 11 columns. CheckTblEFatMasTax and
        /// CheckTblEFatMasTaxOra report as a count whether TBLEFATMASTAX exists.
        /// </summary>
        public static readonly string InsertEFatMasTax = "INSERT INTO {0}TBLEFATMASTAX \r\n                                                        " +
                                                        @"(EFATMASINC,TAXABLEAMOUNT,TAXAMOUNT,CALCULATIONSEQUENCENUMERIC,TRANSACTIONCURRENCYTAXAMOUNT,TAXPERCENT,BASEUNITMEASURE,
                                                         PERUNITAMOUNT,TAXEXEMPTIONREASON,NAME,TAXTYPECODE)
                                                        VALUES
                                                        (@EFATMASINC,@TAXABLEAMOUNT,@TAXAMOUNT,@CALCULATIONSEQUENCENUMERIC,@TRANSACTIONCURRENCYTAXAMOUNT,@TAXPERCENT,@BASEUNITMEASURE,
                                                         @PERUNITAMOUNT,@TAXEXEMPTIONREASON,@NAME,@TAXTYPECODE)";

        /// <summary>
        /// This is the line-level variant: the same columns plus INVOICELINEID after EFATMASINC, 12
        /// in all. INVOICELINEID separates the tax rows of different lines under one EFATMASINC.
        /// </summary>
        public static readonly string InsertEFatKalemTax = "INSERT INTO {0}TBLEFATKALEMTAX \r\n                                                        " +
                                                        @"(EFATMASINC,INVOICELINEID,TAXABLEAMOUNT,TAXAMOUNT,CALCULATIONSEQUENCENUMERIC,TRANSACTIONCURRENCYTAXAMOUNT,TAXPERCENT,BASEUNITMEASURE,
                                                         PERUNITAMOUNT,TAXEXEMPTIONREASON,NAME,TAXTYPECODE)
                                                        VALUES
                                                        (@EFATMASINC,@INVOICELINEID,@TAXABLEAMOUNT,@TAXAMOUNT,@CALCULATIONSEQUENCENUMERIC,@TRANSACTIONCURRENCYTAXAMOUNT,@TAXPERCENT,@BASEUNITMEASURE,
                                                         @PERUNITAMOUNT,@TAXEXEMPTIONREASON,@NAME,@TAXTYPECODE)";

        /// <summary>
        /// On SQL Server this counts tables named TBLEFATMASTAX in the current database across
        /// every schema, so any value of 1 or more means present and 0 means absent.
        /// </summary>
        public static readonly string CheckTblEFatMasTax = "SELECT COUNT(*) FROM SYS.TABLES WHERE NAME ='TBLEFATMASTAX'";

        /// <summary>
        /// ALL_TABLES covers every schema the user can see, and there is no OWNER filter, so a
        /// table of the same name in another schema also counts.
        /// </summary>
        public static readonly string CheckTblEFatMasTaxOra = "SELECT COUNT(*) FROM ALL_TABLES WHERE TABLE_NAME='TBLEFATMASTAX'";

        /// <summary>
        /// Runs the same SQL Server existence count for the line tax table.
        /// </summary>
        public static readonly string CheckTblEFatKalemTax = "SELECT COUNT(*) FROM SYS.TABLES WHERE NAME ='TBLEFATKALEMTAX'";

        /// <summary>
        /// Oracle form of the line tax table check, with the same cross-schema scope as
        /// CheckTblEFatMasTaxOra.
        /// </summary>
        public static readonly string CheckTblEFatKalemTaxOra = "SELECT COUNT(*) FROM ALL_TABLES WHERE TABLE_NAME='TBLEFATKALEMTAX'";
        #endregion

        #region Backup
        /// <summary>
        /// Fetches the full invoice row for one INCKEYNO, as found by GetEFaturaInckeyNo.
        /// </summary>
        public static readonly string GetInvoice = "SELECT * FROM {0}TBLEFATURA WHERE INCKEYNO=@INCKEYNO";
        //ora
        public static readonly string GetDorlevelCurrencyCodeOra = "SELECT NETSISCURRENCYCODE FROM DORLEVEL.TBLEFATDOV WHERE CURRENCYCODE=@CURRENCYCODE AND ROWNUM=1";
        //sql
        public static readonly string GetDorlevelCurrencyCodeSql = "SELECT TOP 1 NETSISCURRENCYCODE FROM DORLEVEL..TBLEFATDOV WHERE CURRENCYCODE=@CURRENCYCODE";
        //sql
        public static readonly string CheckFunctionExistsSql =
            "SELECT COUNT(*) FROM sys.objects WHERE  object_id = OBJECT_ID(@FUNCTIONNAME) AND type IN ( N'FN', N'IF', N'TF', N'FS', N'FT' )";
        //sql
        public static readonly string CreateEFENGFunction =
@"CREATE FUNCTION [dbo].[EFENG] ( @A NVARCHAR(MAX) )
                                                                RETURNS NVARCHAR(MAX)
                                                                AS
                                                                    BEGIN
                                                                        DECLARE @TMP NVARCHAR(MAX) 
                                                                        SET @TMP = REPLACE(@A COLLATE LATIN1_GENERAL_BIN, N'Ğ', CHAR(208))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'Ü', CHAR(220))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'Ş', CHAR(222))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'İ', CHAR(221))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'Ö', CHAR(214))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'Ç', CHAR(199))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'I', CHAR(73))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'ğ', CHAR(240))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'ü', CHAR(252))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'ş', CHAR(254))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'i', CHAR(105))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'ö', CHAR(246))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'ç', CHAR(231))
                                                                        SET @TMP = REPLACE(@TMP COLLATE LATIN1_GENERAL_BIN, N'ı', CHAR(253))
                                                                        RETURN @TMP
                                                                    END";

        //sql
        public static readonly string GetColumnDefinition =
            "SELECT COLUMN_NAME, DATA_TYPE,CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME=@TABLENAME AND CHARACTER_MAXIMUM_LENGTH IS NOT NULL";
        #endregion

        #region EfatCari
        /// <summary>
        /// Filters on IDENTIFIER alone, so it returns several rows whenever one identifier is
        /// stored with several ALIAS values.
        /// </summary>
        public static readonly string GetEfatCari =
             "SELECT * FROM {0}TBLEFATCARI WHERE IDENTIFIER=@IDENTIFIER";
        /// <summary>
        /// Filters on ALIAS alone, with the same possibility of several rows.
        /// </summary>
        public static readonly string GetEfatCariByAlias =
           "SELECT * FROM {0}TBLEFATCARI WHERE ALIAS=@ALIAS";
        /// <summary>
        /// Filters on both columns, making it the narrowest of the three party lookups.
        /// </summary>
        public static readonly string GetEfatCariByAliasAndIdentifier =
         "SELECT * FROM {0}TBLEFATCARI WHERE ALIAS=@ALIAS AND IDENTIFIER=@IDENTIFIER";
        #endregion

        #region EFatYanit
        /// <summary>
        /// Matches responses on YEDEK3, the same column name that UpdateEnvelopeResponseState
        /// writes on envelopes.
        /// </summary>
        public static readonly string GetEFatYanitByYedek3 =
            "SELECT * FROM {0}TBLEFATYANIT WHERE YEDEK3=@YEDEK3";
        /// <summary>
        /// Looks up a response by YANITID, the value InsertEFatYanit writes first.
        /// </summary>
        public static readonly string GetEFatYanitByYanitId =
           "SELECT * FROM {0}TBLEFATYANIT WHERE YANITID=@YANITID";
        #endregion

        #region EFatZART
        //sql
        public static readonly string CheckXmlBytesColumn = "SELECT COUNT(*) FROM sys.columns WHERE name = 'XMLBYTES' AND object_id = OBJECT_ID('TBLEFATZARF')";
        //ora
        public static readonly string CheckXmlBytesColumnOra = "SELECT COUNT(*) from ALL_TAB_COLUMNS WHERE table_name='TBLEFATZARF' AND COLUMN_NAME='XMLBYTES'";
        //sql
        public static readonly string AlterZarfForXmlBytes = "ALTER TABLE {0}TBLEFATZARF ADD XMLBYTES VARBINARY(MAX)";
        //ora
        public static readonly string AlterZarfForXmlBytesOra = "ALTER TABLE {0}TBLEFATZARF ADD XMLBYTES BLOB";
        //sql&ora
        public static readonly string GetToBeMigratedEnvelopes = "SELECT INCKEYNO,ZARFID,ZARFTIP,TIP FROM {0}TBLEFATZARF WHERE XMLBYTES IS NULL AND SUBE_KODU=@SUBEKODU AND TARIH BETWEEN @STARTDATE AND @ENDDATE ORDER BY INCKEYNO";
        //sql&ora
        public static readonly string MigrateZarf = "UPDATE {0}TBLEFATZARF SET XMLBYTES=@XMLBYTES,XMLVERI=' ' WHERE INCKEYNO=@INCKEYNO";
        #endregion

        #region EArsiv
        /// <summary>
        /// Reads one archive row by INCKEYNO. InsertEArsiv writes the XML only into XMLBYTES and
        /// has no XMLVERI column.
        /// </summary>
        public static readonly string GetEArsiv =
          "SELECT * FROM {0}TBLEARSIV WHERE INCKEYNO=@INCKEYNO";
        /// <summary>
        /// Written as a single regular string with \r\n breaks, so the column and VALUES lists, 30
        /// names each, must be kept aligned inside one long line. EARSIVID and the two response
        /// columns are bound here and can be overwritten later by UpdateEArsivId and
        /// UpdateResponseStatus.
        /// </summary>
        public static readonly string InsertEArsiv = "INSERT INTO {0}TBLEARSIV\r\n                            (SUBE_KODU,GIB_FATIRS_NO,FTIRSIP,TIP,FATIRS_NO,CARI_KODU,TARIH,GUNCELLEMETARIHI,XMLBYTES,DURUM,\r\n                            KAYITYAPANKUL,KAYITTARIHI,DUZELTMEYAPANKUL,DUZELTMETARIHI,YEDEK1,YEDEK2,YEDEK3,YEDEK4,YEDEK5,YEDEK6\r\n                           ,YEDEK7,YEDEK8,YEDEK9,YEDEK10,UUID,RESPONSECODE,RESPONSEDESC,EARSIVID,YEDEK11,YEDEK12)\r\n                            VALUES\r\n                            (@SUBE_KODU,@GIB_FATIRS_NO,@FTIRSIP,@TIP,@FATIRS_NO,@CARI_KODU,@TARIH,@GUNCELLEMETARIHI,@XMLBYTES,@DURUM,\r\n                            @KAYITYAPANKUL,@KAYITTARIHI,@DUZELTMEYAPANKUL,@DUZELTMETARIHI,@YEDEK1,@YEDEK2,@YEDEK3,@YEDEK4,@YEDEK5,@YEDEK6\r\n                           ,@YEDEK7,@YEDEK8,@YEDEK9,@YEDEK10,@UUID,@RESPONSECODE,@RESPONSEDESC,@EARSIVID,@YEDEK11,@YEDEK12)";
        /// <summary>
        /// Changes only EARSIVID on the row with this INCKEYNO.
        /// </summary>
        public static readonly string UpdateEArsivId = "UPDATE {0}TBLEARSIV SET EARSIVID=@EARSIVID WHERE INCKEYNO=@INCKEYNO";
        /// <summary>
        /// Sets code and description together. A caller changing one must pass the other's current
        /// value, or that value is overwritten.
        /// </summary>
        public static readonly string UpdateResponseStatus = "UPDATE {0}TBLEARSIV SET RESPONSECODE=@RESPONSECODE,RESPONSEDESC=@RESPONSEDESC WHERE INCKEYNO=@INCKEYNO";
        #endregion
    }
}
