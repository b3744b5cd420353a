/*
 * Loads and saves pile test records in three forms: a binary layout with fixed-size header blocks
 * followed by one block per hammer, an XML form whose waves are Base64-encoded floats, and a
 * serialized snapshot of the whole object. Every loader fills four channel lists (A, A2, E, E2) in
 * srcData and an identical copy in bakData, multiplying raw samples by per-channel factors, and
 * every writer divides those factors out again. Only one hammer's samples are held at a time.
 * Setting m_curHammerSeq reloads the chosen hammer from _fileName, and the multi-hammer writers
 * step through it to reach every hammer. The constructor picks the format from the extension and
 * must run first, because it creates the four channel lists the loaders fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using JalviRix;

namespace JalviRix
{
    /// <summary>
    /// Marked serializable because savePSDFile writes the whole instance with BinaryFormatter, so
    /// every field, including the contexts and the private operate flags, ends up in a PSD file.
    /// </summary>
    [Serializable]
    public class CPDTData
    {
        /// <summary>
        /// Shared record of header, pile, hammer and sensor values. Each loader overwrites it in
        /// place, and the binary hammer loader rewrites its per-hammer fields every time the
        /// current hammer changes.
        /// </summary>
        public CFileInfo fileInfo = new CFileInfo();

        /// <summary>
        /// One-based index of the hammer whose samples are in srcData. Both loaders use it to find
        /// the data, the binary one through a byte offset and the XML one as curHammerSeq - 1.
        /// </summary>
        private int curHammerSeq = 1;
        /// <summary>
        /// Switching hammers goes through this property so that the waveform is reloaded. Assigning
        /// the backing field directly would leave srcData holding the old hammer.
        /// </summary>
        public int m_curHammerSeq
        {
            get
            {
                return curHammerSeq;
            }
            set
            {
                // Values below 1 or above hammerCount are dropped silently, so with hammerCount 5
                // an assignment of 6 leaves the current hammer and its data unchanged.
                if ( value < 1 )
                    return;
                if ( value > fileInfo.hammerCount )
                    return;
                // An assignment of the index already held does nothing. Edited samples of the
                // current hammer therefore survive, and callers that need a fresh load must move
                // to another hammer first.
                if ( curHammerSeq != value )
                {
                    curHammerSeq = value;
                    // For XML only the waves are reread (onlyLoadWave true), so the header values
                    // stay as loaded. Any other type goes to the binary hammer reader, which also
                    // replaces the per-hammer fields in fileInfo.
                    if ( _fileType == EFileType.PDTX )
                        loadPDTXData( true );
                    else
                        loadAHammerData();
                }
            }

        }

        /// <summary>
        /// Four lists in the fixed order A, A2, E, E2, holding the working samples after factor
        /// scaling. Writers serialize these lists, so edits made here are what gets saved.
        /// </summary>
        public List<List<float>> srcData = new List<List<float>>();
        /// <summary>
        /// Mirror of srcData filled by the same loader calls. It stays untouched afterwards so that
        /// recoveryChannelData can restore a channel.
        /// </summary>
        public List<List<float>> bakData = new List<List<float>>();

        /// <summary>
        /// Set by the constructor from the extension, and again by each loader. loadPDTXData and
        /// the setter of m_curHammerSeq branch on it.
        /// </summary>
        private EFileType _fileType;
        public EFileType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }
        private string _fileName;
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Two wave contexts that are carried through PSD snapshots by copyContext. No other code
        /// here reads them.
        /// </summary>
        public CWaveContext vContext = new CWaveContext();
        public CWaveContext fContext = new CWaveContext();

        /// <summary>
        /// Routes the file to a loader by its trailing characters, matched without regard to case.
        /// A name ending in PDTX fails the three-character PDT test because its last three
        /// characters are DTX, so the branch order keeps the two apart.
        /// </summary>
        public CPDTData( string fileName )
        {
            // A null or empty name returns before the channel lists exist. The object then has
            // empty srcData and bakData and no file type chosen.
            if (String.IsNullOrEmpty(fileName))
                return;

            // Creates the four channel slots that every loader indexes as srcData[0] to
            // srcData[3]. They have to exist before any load.
            for (int i = 0; i < 4; ++i)
            {
                srcData.Add(new List<float>());
                bakData.Add(new List<float>());
            }
            _fileName = fileName;
            // For PDT, _fileName is already set above. loadAHammerData reopens the file by that
            // field rather than by the parameter.
            if ( fileName.Substring( fileName.Length - 3 ).Equals( "PDT", StringComparison.OrdinalIgnoreCase ) )
            {
                _fileType = EFileType.PDT;
                // Read Data
                loadPDTFile( fileName );
            }
            else if ( fileName.Substring( fileName.Length - 4 ).Equals( "PDTX", StringComparison.OrdinalIgnoreCase ) )
            {
                _fileType = EFileType.PDTX;
                loadPDTXData( false );
            }
            else if ( fileName.Substring( fileName.Length - 3 ).Equals( "PSD", StringComparison.OrdinalIgnoreCase ) )
            {
                _fileType = EFileType.PSD;
                loadPSDFile( fileName );
            }
        }

        /// <summary>
        /// Restores one channel to its as-loaded values by copying bakData into srcData element by
        /// element. Loaders always fill both lists with the same count, so the lengths match after
        /// any load.
        /// </summary>
        public void recoveryChannelData( int chn )
        {
            for (int i = 0; i < srcData[chn].Count(); ++i)
            {
                srcData[chn][i] = bakData[chn][i];
            }
        }

        #region loadPDTFileTest
        /// <summary>
        /// Reads a fixed test layout. It skips a 256-byte header, then reads four consecutive
        /// blocks of 1024 four-byte floats, one per channel, and fills fileInfo with fixed values.
        /// It needs the lists created by the constructor.
        /// </summary>
        public bool loadPDTFileTest( string filename )
        {
            int int_len = 4;
            int p = 0;
            int len = 0;
            byte[] buf = new byte[512];

            // Each channel block is read into the same array. The four Read calls must stay in
            // file order, because the stream position carries from one block to the next.
            FileStream fs = File.Open( filename, FileMode.Open, FileAccess.Read, FileShare.Read );
            _fileType = EFileType.PDT;
            len = 256;
            Array.Clear( buf, 0, len );
            fs.Read( buf, 0, len );
            p = 0;

            // Fixing sampleLen here sets both the block size (4 × 1024 = 4096 bytes) and the loop
            // counts below.
            fileInfo.sampleLen = 1024;

            // chanel A
            len = int_len * fileInfo.sampleLen;
            byte[] adata = new byte[len];
            fs.Read( adata, 0, len );
            p = 0;
            srcData[0].Clear();
            bakData[0].Clear();
            for ( int i = 0; i < fileInfo.sampleLen; ++i )
            {
                float v = BitConverter.ToSingle( adata, p );
                // The A channels scale as v × 5 / 32767 × 1000 and then × 10. A raw 32767 becomes
                // 5000 and is stored as 50000.
                v = v * 5.0f / 32767.0f * 1000.0f;
                srcData[0].Add( v * 10 );
                bakData[0].Add( v * 10 );
                p += int_len;
            }

            // chanel A2
            fs.Read( adata, 0, len );
            p = 0;
            srcData[1].Clear();
            bakData[1].Clear();
            for ( int i = 0; i < fileInfo.sampleLen; ++i )
            {
                float v = BitConverter.ToSingle( adata, p );
                v = v * 5.0f / 32767.0f * 1000.0f;
                srcData[1].Add( v * 10 );
                bakData[1].Add( v * 10 );
                p += int_len;
            }

            // chanel E
            fs.Read( adata, 0, len );
            p = 0;
            srcData[2].Clear();
            bakData[2].Clear();
            for (int i = 0; i < fileInfo.sampleLen; ++i)
            {
                float v = BitConverter.ToSingle(adata, p);
                // The E channels scale as v × 5 / 32767 × 2 and then × 1000, so a raw 32767
                // becomes 10 and is stored as 10000.
                v = v * 5.0f / 32767.0f * 2.0f;
                srcData[2].Add( v * 1000 );
                bakData[2].Add( v * 1000 );
                p += int_len;
            }

            // chanel E2
            fs.Read( adata, 0, len );
            p = 0;
            srcData[3].Clear();
            bakData[3].Clear();
            for (int i = 0; i < fileInfo.sampleLen; ++i)
            {
                float v = BitConverter.ToSingle(adata, p);
                v = v * 5.0f / 32767.0f * 2.0f;
                srcData[3].Add( v * 1000 );
                bakData[3].Add( v * 1000 );
                p += int_len;
            }
            fs.Close();

            // Fixed header values. Test data loaded this way carries no pile or hammer details
            // from the file itself.
            fileInfo.pileNo = "123";
            fileInfo.pileTotalLen = 43.5f;
            fileInfo.pileBelowLen = 43.5f;
            fileInfo.pileInLen = 43.5f;
            fileInfo.diameter = 1.0f;
            fileInfo.pArea = 0.236f;
            fileInfo.tArea = 0.236f;
            fileInfo.pBottomArea = 0.236f;
            fileInfo.pDensity = 2650f;
            fileInfo.tDensity = 2650f;
            fileInfo.avgVelocity = 4.2f;
            fileInfo.tVelocity = 4.2f;
            fileInfo.designLoad = 10;
            fileInfo.secureQ = 2.0f;
            fileInfo.jc = 0.8f;
            fileInfo.fallenDisplace = 0.3f;
            fileInfo.hammerWeight = 3.0f;
            fileInfo.hammerType = 1;
            fileInfo.originalInLen = 0.0f;
            fileInfo.preDepthPerHammer = 0.0f;
            fileInfo.preHammerCount = 1;
            fileInfo.calMethod = 1;
            fileInfo.remark = " ";
            fileInfo.time = "2013-01-01";
            fileInfo.interval = 0.06f;
            fileInfo.factors[0] = 3.49f;
            fileInfo.factors[1] = 3.49f;
            fileInfo.factors[2] = 7.13f;
            fileInfo.factors[3] = 7.13f;
            return true;
        }
        #endregion

        #region Save & Load PSD File
        /// <summary>
        /// Writes this whole object graph with BinaryFormatter. loadPSDFile reads it back, and
        /// FileMode.Create replaces any existing file of that name.
        /// </summary>
        public bool savePSDFile( string filename )
        {
            FileStream fs = File.Open( filename, FileMode.Create, FileAccess.Write, FileShare.Write );
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize( fs, this );
            fs.Close();
            return true;
        }

        /// <summary>
        /// Deserializes a snapshot into a temporary instance through PSDBinder, then copies its
        /// fields into this already-constructed object, so references held to this instance stay
        /// valid.
        /// </summary>
        public void loadPSDFile( string filename )
        {
            BinaryFormatter fm = new BinaryFormatter();
            fm.Binder = new PSDBinder();
            CPDTData pdtData;
            // The using block closes the file even if Deserialize throws. In that case the
            // exception leaves this method with no field changed.
            using ( FileStream fs = File.Open( filename, FileMode.Open, FileAccess.Read, FileShare.Read ) )
            {
                pdtData = (CPDTData)fm.Deserialize( fs );
            }

            // The deserialized fileInfo is copied field by field into the existing fileInfo object
            // instead of replacing the reference.
            CFileInfo info = pdtData.fileInfo;
            _fileName = pdtData._fileName;
            // Assigned to the backing field, not the property, so no reload from _fileName is
            // triggered during the load.
            curHammerSeq = pdtData.curHammerSeq;

            _fileType = EFileType.PSD;
            fileInfo.description = info.description;
            fileInfo.pdtVersion = info.pdtVersion;
            fileInfo.projectPara = info.projectPara;
            fileInfo.jobPara = info.jobPara;
            fileInfo.firstHammerPara = info.firstHammerPara;
            fileInfo.prjName = info.prjName;
            fileInfo.testCom = info.testCom;
            fileInfo.tester = info.tester;
            fileInfo.sampleLen = info.sampleLen;
            fileInfo.hammerCount = info.hammerCount;
            fileInfo.testDate = info.testDate;
            fileInfo.buildData = info.buildData;
            fileInfo.instrument = info.instrument;
            fileInfo.pileNo = info.pileNo;
            fileInfo.pileTotalLen = info.pileTotalLen;
            fileInfo.pileBelowLen = info.pileBelowLen;
            fileInfo.pileInLen = info.pileInLen;
            fileInfo.diameter = info.diameter;
            fileInfo.pArea = info.pArea;
            fileInfo.tArea = info.tArea;
            fileInfo.pBottomArea = info.pBottomArea;
            fileInfo.pDensity = info.pDensity;
            fileInfo.tDensity = info.tDensity;
            fileInfo.avgVelocity = info.avgVelocity;
            fileInfo.tVelocity = info.tVelocity;
            fileInfo.designLoad = info.designLoad;
            fileInfo.secureQ = info.secureQ;
            fileInfo.jc = info.jc;
            fileInfo.fallenDisplace = info.fallenDisplace;
            fileInfo.hammerWeight = info.hammerWeight;
            fileInfo.hammerType = info.hammerType;
            fileInfo.originalInLen = info.originalInLen;
            fileInfo.preDepthPerHammer = info.preDepthPerHammer;
            fileInfo.preHammerCount = info.preHammerCount;
            fileInfo.calMethod = info.calMethod;
            fileInfo.remark = info.remark;
            fileInfo.time = info.time;
            fileInfo.interval = info.interval;
            fileInfo.factors[0] = info.factors[0];
            fileInfo.factors[1] = info.factors[1];
            fileInfo.factors[2] = info.factors[2];
            fileInfo.factors[3] = info.factors[3];
            // The operate arrays are taken by reference from the snapshot, whereas the factors are
            // copied element by element.
            aIsOperate = pdtData.aIsOperate;
            eIsOperate = pdtData.eIsOperate;
            // Samples are appended, not replaced, so the lists must be empty as the constructor
            // leaves them. The saved lists must also hold at least sampleLen entries, or indexing
            // them throws.
            for (int i = 0; i < fileInfo.sampleLen; ++i)
            {
                for (int j = 0; j < 4; ++j)
                {
                    srcData[j].Add(pdtData.srcData[j][i]); 
                    bakData[j].Add(pdtData.bakData[j][i]);
                }
            }
            // copyContext copies each saved context into the contexts this object already owns.
            vContext.copyContext(pdtData.vContext);
            fContext.copyContext(pdtData.fContext);
        }

        /// <summary>
        /// A saved analysis holds only this program's own types and the lists and point they keep,
        /// so reading a PSD file creates no object of any other type.
        /// </summary>
        private sealed class PSDBinder : SerializationBinder
        {
            private static readonly Type[] frameworkTypes = { typeof( List<float> ), typeof( List<List<float>> ), typeof( System.Drawing.Point ) };

            /// <summary>
            /// Accepts a type only if its assembly's simple name matches this program's assembly,
            /// looked up there by full name, or if its full name matches one of the listed
            /// framework types. Any other name throws, and the deserialization stops.
            /// </summary>
            public override Type BindToType( string assemblyName, string typeName )
            {
                Assembly own = typeof( CPDTData ).Assembly;
                // Only the simple assembly name is compared, so a snapshot saved by another build
                // of the same assembly still resolves, while version and key in the stored name
                // are ignored.
                Type type = new AssemblyName( assemblyName ).Name == own.GetName().Name
                    ? own.GetType( typeName ) : frameworkTypes.FirstOrDefault( t => t.FullName == typeName );
                // A SerializationException here escapes through Deserialize and out of
                // loadPSDFile.
                if ( type == null )
                    throw new SerializationException( "Not a saved analysis: " + typeName );
                return type;
            }
        }
        #endregion

        #region Load PDT File

        /// <summary>
        /// Reads the file header and the project block, then delegates the current hammer to
        /// loadAHammerData. Offsets stored in the header decide where the later blocks are.
        /// </summary>
        public bool loadPDTFile( string filename )
        {
            int int_len = 4;
            int p = 0;
            int len = 0;
            byte[] buf = new byte[512];

            FileStream fs = File.Open( filename, FileMode.Open, FileAccess.Read, FileShare.Read );
            _fileType = EFileType.PDT;

            // Read File Info
            len = 50;
            // The first 50 bytes hold a 10-byte description and four 32-bit integers (version and
            // three block offsets). Only the first 26 bytes are decoded.
            Array.Clear( buf, 0, len );
            fs.Read( buf, 0, len );
            p = 0;
            fileInfo.description = change2String( buf, p, 10 );
            p += 10;
            fileInfo.pdtVersion = BitConverter.ToInt32( buf, p );
            p += int_len;
            fileInfo.projectPara = BitConverter.ToInt32( buf, p );
            p += int_len;
            fileInfo.jobPara = BitConverter.ToInt32( buf, p );
            p += int_len;
            fileInfo.firstHammerPara = BitConverter.ToInt32( buf, p );
            p += int_len;

            // Read Project Config Data
            fs.Seek( fileInfo.projectPara, SeekOrigin.Begin );
            p = 0;
            // The project block is 130 bytes: three 20-byte names, sampleLen and hammerCount as
            // integers, two 11-byte dates and a 40-byte instrument name (20+20+20+4+4+11+11+40).
            len = 130;
            Array.Clear( buf, 0, len );
            fs.Read( buf, p, len );
            fileInfo.prjName = change2String( buf, p, 20 );
            p += 20;
            fileInfo.testCom = change2String( buf, p, 20 );
            p += 20;
            fileInfo.tester = change2String( buf, p, 20 );
            p += 20;
            // sampleLen and hammerCount come only from this block. They set every later block size
            // and the upper limit of m_curHammerSeq.
            fileInfo.sampleLen = BitConverter.ToInt32( buf, p );
            p += int_len;
            fileInfo.hammerCount = BitConverter.ToInt32( buf, p );
            p += int_len;
            fileInfo.testDate = change2String( buf, p, 11 );
            p += 11;
            fileInfo.buildData = change2String( buf, p, 11 );
            p += 11;
            fileInfo.instrument = change2String( buf, p, 40 );
            p += 40;

            // Read Hammers Data
            loadAHammerData();

            // The hammer data was read through a second stream that loadAHammerData opens on
            // _fileName. This stream served only the two header blocks.
            fs.Close();
            return true;
        }

        /// <summary>
        /// Reads the 235-byte header and six sample blocks of the current hammer. It overwrites the
        /// per-hammer fields of fileInfo, sets the operate flags, and refills all four channels in
        /// srcData and bakData.
        /// </summary>
        private void loadAHammerData()
        {
            int int_len = 4;
            int p = 0;
            int size = 0;
            int len = 0;
            float tmp;
            byte[] buf;

            FileStream fs = File.Open( _fileName, FileMode.Open, FileAccess.Read, FileShare.Read );
            _fileType = EFileType.PDT;

            // Read this hammer's sensor data
            int readPos = fileInfo.firstHammerPara + (curHammerSeq - 1) * (235 + int_len * fileInfo.sampleLen * 6);
            // Each hammer takes 235 + 4 × sampleLen × 6 bytes. With firstHammerPara 291 and
            // sampleLen 1024 that is 24811 bytes, so hammer 3 starts at 291 + 2 × 24811 = 49913.
            fs.Seek( readPos, SeekOrigin.Begin );
            size = 235;
            buf = new byte[size];
            Array.Clear( buf, 0, size );
            fs.Read( buf, 0, size );
            p = 0;
            // Layout of the 235 bytes: pileNo in bytes 0–19, numeric fields from 20 to 103, remark
            // at 104, time at 124, then factors, flags and trailing values, ending at 231 + 4 =
            // 235.
            fileInfo.pileNo = change2String( buf, p, 20 );
            p += 20;
            fileInfo.pileTotalLen = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.pileBelowLen = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.pileInLen = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.diameter = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.pArea = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.tArea = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.pBottomArea = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.pDensity = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.tDensity = BitConverter.ToSingle( buf, p );
            p += int_len;
            // Both velocities are stored a thousand times larger, so a stored 4200 is read as 4.2.
            // The writers multiply by 1000 again.
            fileInfo.avgVelocity = BitConverter.ToSingle( buf, p ) / 1000.0f;
            p += int_len;
            fileInfo.tVelocity = BitConverter.ToSingle( buf, p ) / 1000.0f;
            p += int_len;
            fileInfo.designLoad = BitConverter.ToInt32( buf, p );
            p += int_len;
            fileInfo.secureQ = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.jc = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.fallenDisplace = BitConverter.ToSingle( buf, p );
            p += int_len;
            // A stored 29400 becomes 29400 / 1000 / 9.8 = 3.0. The writers apply × 9.8 × 1000 to
            // restore it.
            fileInfo.hammerWeight = BitConverter.ToSingle( buf, p ) / 1000.0f / 9.8f;   //!!!
            p += int_len;
            fileInfo.hammerType = BitConverter.ToInt32( buf, p );
            p += int_len;
            fileInfo.originalInLen = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.preDepthPerHammer = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.preHammerCount = BitConverter.ToInt32( buf, p );
            p += int_len;
            fileInfo.calMethod = BitConverter.ToInt32( buf, p );
            p += int_len;
            fileInfo.remark = change2String( buf, p, 20 );
            p += 20;
            fileInfo.time = change2String( buf, p, 11 );
            p += 11;
            // factors[0] and factors[1] sit at bytes 135 and 139. The next 24 bytes (two integers
            // and four more) are skipped, and aIsOperate[0] follows at 167.
            fileInfo.factors[0] = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.factors[1] = BitConverter.ToSingle( buf, p );
            p += int_len;
            p += int_len;
            p += int_len;
            p += 4 * int_len;
            // Only the first two flags come from the file. Slots 2 and 3 are zeroed, and the
            // sample loops below use only slots 0 and 1.
            aIsOperate = new int[4];
            aIsOperate[0] = BitConverter.ToInt32(buf, p);
            p += int_len;
            aIsOperate[1] = BitConverter.ToInt32(buf, p);
            p += int_len;
            // Two more integers are skipped here, which puts factors[2] at byte 183.
            aIsOperate[2] = aIsOperate[3] = 0;
            p += 2 * int_len;
            fileInfo.factors[2] = BitConverter.ToSingle( buf, p );
            p += int_len;
            fileInfo.factors[3] = BitConverter.ToSingle( buf, p );
            p += int_len;
            p += 2 * int_len;
            // The E flags are read from bytes 199 and 203, after skipping 8 bytes behind
            // factors[3].
            eIsOperate = new int[2];
            eIsOperate[0] = BitConverter.ToInt32(buf, p);
            p += int_len;
            eIsOperate[1] = BitConverter.ToInt32(buf, p);
            p += int_len;
            // These four floats and the integer after them are only stepped over. Each value goes
            // to tmp and is overwritten by the next read.
            tmp = BitConverter.ToSingle(buf, p);
            p += int_len;
            tmp = BitConverter.ToSingle(buf, p);
            p += int_len;
            tmp = BitConverter.ToSingle(buf, p);
            p += int_len;
            tmp = BitConverter.ToSingle(buf, p);
            p += int_len;
            tmp = BitConverter.ToInt32(buf, p);
            p += int_len;
            tmp = BitConverter.ToInt32(buf, p);
            // The sample interval is stored as an integer a thousand times larger. tmp is a float,
            // so 60 becomes 0.06 and is not truncated by integer division.
            fileInfo.interval = tmp / 1000;
            p += int_len;
            tmp = BitConverter.ToSingle(buf, p);
            p += int_len;

            // Read Sensor Data
            len = fileInfo.sampleLen * int_len;
            // One channel block holds sampleLen four-byte floats. The same array is reused for
            // each block, and the blocks are read in file order.
            byte[] adata = new byte[len];

            // chanel A
            fs.Read( adata, 0, len );
            p = 0;
            srcData[0].Clear();
            bakData[0].Clear();
            for( int i = 0; i < fileInfo.sampleLen; ++i )
            {
                float v = BitConverter.ToSingle( adata, p );
                // Each sample is multiplied by its channel factor and operate flag. A flag of 0
                // zeroes the whole channel, and the writers undo the product with the same flag.
                v = v * fileInfo.factors[0] * aIsOperate[0];
                srcData[0].Add( v );
                bakData[0].Add( v );
                p += int_len;
            }

            // chanel A2
            fs.Read( adata, 0, len );
            p = 0;
            srcData[1].Clear();
            bakData[1].Clear();
            for( int i = 0; i < fileInfo.sampleLen; ++i )
            {
                float v = BitConverter.ToSingle( adata, p );
                v = v * fileInfo.factors[1] * aIsOperate[1];
                srcData[1].Add( v );
                bakData[1].Add( v );
                p += int_len;
            }

            // chanel B 2 seek
            fs.Read( adata, 0, len );
            // The third and fourth blocks of the six are read only to move the stream past them.
            // No list receives them.
            fs.Read( adata, 0, len );

            // chanel E
            fs.Read( adata, 0, len );
            p = 0;
            srcData[2].Clear();
            bakData[2].Clear();
            for( int i = 0; i < fileInfo.sampleLen; ++i )
            {
                float v = BitConverter.ToSingle( adata, p );
                // E samples also carry a 1e6 multiplier, which the writers divide out again
                // together with the factor.
                v = v * fileInfo.factors[2] * 1e6f * eIsOperate[0];
                srcData[2].Add( v );
                bakData[2].Add( v );
                p += int_len;
            }

            // chanel E2
            fs.Read( adata, 0, len );
            p = 0;
            srcData[3].Clear();
            bakData[3].Clear();
            for( int i = 0; i < fileInfo.sampleLen; ++i )
            {
                float v = BitConverter.ToSingle( adata, p );
                v = v * fileInfo.factors[3] * 1e6f * eIsOperate[1];
                srcData[3].Add( v );
                bakData[3].Add( v );
                p += int_len;
            }
            // The stream opened here is closed only on this normal path.
            fs.Close();
        }

        #endregion

        #region Save PDT File
        /// <summary>
        /// Decodes a fixed-width ASCII field. Bytes are taken up to the first zero or up to len, so
        /// a 20-byte field holding "P12" and zeros gives "P12", and a field with no zero gives all
        /// 20 characters.
        /// </summary>
        private string change2String( byte[] buf, int offset, int len )
        {
            int i;
            for ( i = 0; i < len; i++ )
            {
                if ( buf[i + offset] == 0 )
                    break;
            }
            return Encoding.ASCII.GetString( buf, offset, i );
        }

        /// <summary>
        /// Same scan as change2String, but the bytes up to the first zero are decoded as UTF-8.
        /// </summary>
        private string changeUTF2String( byte[] buf, int offset, int len )
        {
            int i;
            for ( i = 0; i < len; i++ )
            {
                if ( buf[i + offset] == 0 )
                    break;
            }
            return Encoding.UTF8.GetString( buf, offset, i );
        }

        /// <summary>
        /// Writes a binary file holding only the current hammer: a header area of firstHammerPara
        /// bytes, one 235-byte hammer header and six sample blocks, two of them left as zeros. The
        /// hammer count is written as 1.
        /// </summary>
        public void SaveAHammerData( string fileName )
        {
            int int_len = 4;
            int p = 0;
            int size = 0;
            byte[] buf;

            // Save File Info Data
            size = fileInfo.firstHammerPara;
            // The header area is sized by firstHammerPara, so the project block written at
            // projectPara must end inside it. With offsets 50 and 291, the 130-byte block ends at
            // 180.
            buf = new byte[size];
            FileStream fs = new FileStream( fileName, FileMode.Create );
            p = 0;
            // Strings are copied at their ASCII length into zeroed buffers. A shorter text leaves
            // trailing zeros that change2String stops at, and the offset then jumps by the full
            // field width.
            byte[] dsbuf = Encoding.ASCII.GetBytes( fileInfo.description );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 10;
            Array.Copy( BitConverter.GetBytes( fileInfo.pdtVersion ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.projectPara ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.jobPara ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.firstHammerPara ), 0, buf, p, int_len );
            p += int_len;

            // The write position moves to the offset recorded in the header, matching the Seek in
            // loadPDTFile.
            p = fileInfo.projectPara;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.prjName );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 20;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.testCom );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 20;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.tester );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 20;
            Array.Copy( BitConverter.GetBytes( fileInfo.sampleLen ), 0, buf, p, int_len );
            p += int_len;
            // The hammer count is fixed at 1 because only the hammer currently in srcData is
            // written.
            Array.Copy( BitConverter.GetBytes( 1 ), 0, buf, p, int_len );
            p += int_len;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.testDate );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 11;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.buildData );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 11;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.instrument );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 40;
            fs.Write( buf, 0, buf.Length );
            // Write already leaves the stream at buf.Length, so this Seek keeps the same position.
            // The hammer header follows directly after the header area.
            fs.Seek( buf.Length, SeekOrigin.Begin );

            // Save First Hammer Data

            size = 235;
            // This mirrors the field order of loadAHammerData byte for byte, including the skipped
            // gaps, so a file written here is read back at the same offsets.
            buf = new byte[size];
            p = 0;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.pileNo );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 20;
            Array.Copy( BitConverter.GetBytes( fileInfo.pileTotalLen ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.pileBelowLen ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.pileInLen ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.diameter ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.pArea ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.tArea ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.pBottomArea ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.pDensity ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.tDensity ), 0, buf, p, int_len );
            p += int_len;
            // The velocities are multiplied by 1000 to undo the division done on load.
            Array.Copy( BitConverter.GetBytes( fileInfo.avgVelocity * 1000.0f ), 0, buf, p, int_len );
            p += int_len;

            Array.Copy(BitConverter.GetBytes(fileInfo.tVelocity * 1000.0f), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.designLoad), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.secureQ), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.jc), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.fallenDisplace), 0, buf, p, int_len);
            p += int_len;
            // Reverses the load conversion of hammerWeight: 3.0 × 9.8 × 1000 = 29400.
            Array.Copy(BitConverter.GetBytes(fileInfo.hammerWeight * 9.8f * 1000.0f), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.hammerType), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.originalInLen), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.preDepthPerHammer), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.preHammerCount), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.calMethod), 0, buf, p, int_len);
            p += int_len;
            dsbuf = Encoding.ASCII.GetBytes(fileInfo.remark);
            Array.Copy(dsbuf, 0, buf, p, dsbuf.Length);
            p += 20;
            dsbuf = Encoding.ASCII.GetBytes(fileInfo.time);
            Array.Copy(dsbuf, 0, buf, p, dsbuf.Length);
            p += 11;
            Array.Copy(BitConverter.GetBytes(fileInfo.factors[0]), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.factors[1]), 0, buf, p, int_len);
            p += int_len;
            // These skips leave zero bytes in the fields the reader steps over, keeping
            // aIsOperate[0] at byte 167.
            p += int_len;
            p += int_len;
            p += 4 * int_len;
            Array.Copy( BitConverter.GetBytes( aIsOperate[0] ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy(BitConverter.GetBytes(aIsOperate[1]), 0, buf, p, int_len);
            p += int_len;
            p += 2 * int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.factors[2]), 0, buf, p, int_len);
            p += int_len;
            Array.Copy(BitConverter.GetBytes(fileInfo.factors[3]), 0, buf, p, int_len);
            p += int_len;
            p += 2 * int_len;
            Array.Copy( BitConverter.GetBytes( eIsOperate[0] ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( eIsOperate[1] ), 0, buf, p, int_len );
            p += int_len;
            p += int_len;
            p += int_len;
            p += int_len;
            p += int_len;
            // This integer is written as 0. It is the one the reader reads into tmp and discards.
            Array.Copy( BitConverter.GetBytes( 0 ), 0, buf, p, int_len );
            p += int_len;
            // The interval goes back to the thousandfold integer form. 0.06 becomes 60, and any
            // fraction of a unit is cut off by the cast.
            Array.Copy(BitConverter.GetBytes((int)(fileInfo.interval * 1000.0f)), 0, buf, p, int_len);
            p += int_len;
            p += int_len;
            fs.Write( buf, 0, buf.Length );
            // Moves to the end of the 235-byte hammer header, which is also where the previous
            // Write left the stream.
            fs.Seek( fileInfo.firstHammerPara + buf.Length, SeekOrigin.Begin );
            
            // Save Sensor Data. The operate flag is 1 or 0: multiplying by it undoes the reader's
            // product, and a channel that is off is written as zeros rather than 0/0.
            int len = int_len * fileInfo.sampleLen;
            byte[] adata = new byte[len * 6];
            p = 0;
            for (int i = 0; i < fileInfo.sampleLen; ++i)
            {
                Array.Copy(BitConverter.GetBytes(srcData[0][i]*aIsOperate[0] / fileInfo.factors[0]), 0, adata, p, int_len);
                p += int_len;
            }
            for (int i = 0; i < fileInfo.sampleLen; ++i)
            {
                Array.Copy(BitConverter.GetBytes(srcData[1][i]*aIsOperate[1] / fileInfo.factors[1]), 0, adata, p, int_len);
                p += int_len;
            }

            // Skipping two block lengths leaves the third and fourth of the six blocks as zeros
            // from the fresh array, matching the two blocks the reader skips.
            p += len;
            p += len;

            for (int i = 0; i < fileInfo.sampleLen; ++i)
            {
                Array.Copy(BitConverter.GetBytes(srcData[2][i]*eIsOperate[0] / fileInfo.factors[2] / 1.0e6f), 0, adata, p, int_len);
                p += int_len;
            }
            for (int i = 0; i < fileInfo.sampleLen; ++i)
            {
                Array.Copy(BitConverter.GetBytes(srcData[3][i]*eIsOperate[1] / fileInfo.factors[3] / 1.0e6f), 0, adata, p, int_len);
                p += int_len;
            }

            // The six blocks are written in one call, so the file ends exactly at firstHammerPara
            // + 235 + 6 × 4 × sampleLen.
            fs.Write( adata, 0, adata.Length );
            fs.Close();
        }

        /// <summary>
        /// Writes every hammer in binary form. It reloads each hammer through m_curHammerSeq and
        /// writes its samples after a header built from a snapshot of fileInfo. All output goes to
        /// a temporary file that then replaces the target.
        /// </summary>
        public void SaveAllHammerData( string fileName )
        {
            int int_len = 4;
            int p = 0;
            int size = 0;
            byte[] buf;

            // Save File Info Data
            size = fileInfo.firstHammerPara;
            buf = new byte[size];

            FileInfo fi = new FileInfo(fileName);
            // The snapshot is taken before the loop because each hammer switch rewrites fileInfo.
            // Every hammer header below therefore repeats the values in force when the save began.
            CFileInfo    localFileInfo = (CFileInfo)fileInfo.DeepClone();
            // The temporary file sits beside the target. The loop keeps reading hammers from
            // _fileName, and opening the target with FileMode.Create would truncate the source
            // whenever the two names are the same.
            string tfileName = fi.DirectoryName + "\\%tmp%" + ".PDT";
            FileStream fs = new FileStream( tfileName, FileMode.Create );

            p = 0;
            byte[] dsbuf = Encoding.ASCII.GetBytes( fileInfo.description );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 10;
            Array.Copy( BitConverter.GetBytes( fileInfo.pdtVersion ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.projectPara ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.jobPara ), 0, buf, p, int_len );
            p += int_len;
            Array.Copy( BitConverter.GetBytes( fileInfo.firstHammerPara ), 0, buf, p, int_len );
            p += int_len;

            p = fileInfo.projectPara;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.prjName );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 20;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.testCom );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 20;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.tester );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 20;
            Array.Copy( BitConverter.GetBytes( fileInfo.sampleLen ), 0, buf, p, int_len );
            p += int_len;
            // Unlike SaveAHammerData, the real hammer count is written, since every hammer
            // follows.
            Array.Copy( BitConverter.GetBytes( fileInfo.hammerCount ), 0, buf, p, int_len );
            p += int_len;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.testDate );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 11;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.buildData );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 11;
            dsbuf = Encoding.ASCII.GetBytes( fileInfo.instrument );
            Array.Copy( dsbuf, 0, buf, p, dsbuf.Length );
            p += 40;
            fs.Write( buf, 0, buf.Length );
            // pos follows the end of the written data, so each hammer's header and samples land
            // right after the previous hammer.
            int pos = buf.Length;
            fs.Seek( buf.Length, SeekOrigin.Begin );

            // Assigning 1 here reloads nothing if hammer 1 is already current, so any unsaved
            // edits to that hammer are written as they are.
            m_curHammerSeq = 1;
            for (int j = 0; j < fileInfo.hammerCount; ++j)
            {
                // Each assignment loads hammer j + 1 into srcData and fileInfo before its block is
                // built. After the loop, the last hammer remains current.
                m_curHammerSeq = (j + 1);
                fs.Seek( pos, SeekOrigin.Begin );

                // Save First Hammer Data
                size = 235;
                buf = new byte[size];
                p = 0;
                dsbuf = Encoding.ASCII.GetBytes(localFileInfo.pileNo);
                Array.Copy(dsbuf, 0, buf, p, dsbuf.Length);
                p += 20;
                Array.Copy(BitConverter.GetBytes(localFileInfo.pileTotalLen), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.pileBelowLen), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.pileInLen), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.diameter), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.pArea), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.tArea), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.pBottomArea), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.pDensity), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.tDensity), 0, buf, p, int_len);
                p += int_len;
                // Header fields come from localFileInfo with the same conversions as
                // SaveAHammerData, so the byte layout matches what loadAHammerData expects.
                Array.Copy(BitConverter.GetBytes(localFileInfo.avgVelocity * 1000.0f), 0, buf, p, int_len);
                p += int_len;

                Array.Copy(BitConverter.GetBytes(localFileInfo.tVelocity * 1000.0f), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.designLoad), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.secureQ), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.jc), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.fallenDisplace), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.hammerWeight * 9.8f * 1000.0f), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.hammerType), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.originalInLen), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.preDepthPerHammer), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.preHammerCount), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.calMethod), 0, buf, p, int_len);
                p += int_len;
                dsbuf = Encoding.ASCII.GetBytes(localFileInfo.remark);
                Array.Copy(dsbuf, 0, buf, p, dsbuf.Length);
                p += 20;
                dsbuf = Encoding.ASCII.GetBytes(localFileInfo.time);
                Array.Copy(dsbuf, 0, buf, p, dsbuf.Length);
                p += 11;
                Array.Copy(BitConverter.GetBytes(localFileInfo.factors[0]), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.factors[1]), 0, buf, p, int_len);
                p += int_len;
                p += int_len;
                p += int_len;
                p += 4 * int_len;
                // The operate flags are the ones just loaded for this hammer, not values from the
                // snapshot.
                Array.Copy( BitConverter.GetBytes( aIsOperate[0] ), 0, buf, p, int_len );
                p += int_len;
                Array.Copy( BitConverter.GetBytes( aIsOperate[1] ), 0, buf, p, int_len );
                p += int_len;
                p += 2 * int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.factors[2]), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(localFileInfo.factors[3]), 0, buf, p, int_len);
                p += int_len;
                p += 2 * int_len;
                Array.Copy(BitConverter.GetBytes(eIsOperate[0]), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes(eIsOperate[1]), 0, buf, p, int_len);
                p += int_len;
                p += int_len;
                p += int_len;
                p += int_len;
                p += int_len;
                Array.Copy(BitConverter.GetBytes(0), 0, buf, p, int_len);
                p += int_len;
                Array.Copy(BitConverter.GetBytes((int)(localFileInfo.interval * 1000.0f)), 0, buf, p, int_len);
                p += int_len;
                p += int_len;
                fs.Write(buf, 0, buf.Length);
                // Advances past the 235-byte header, so the sample blocks follow directly.
                pos += buf.Length;
                fs.Seek(pos, SeekOrigin.Begin);

                // Save Sensor Data
                int len = int_len * fileInfo.sampleLen;
                // A new zeroed array per hammer keeps the two skipped blocks at zero for every
                // hammer.
                byte[] adata = new byte[len * 6];
                p = 0;
                for (int i = 0; i < fileInfo.sampleLen; ++i)
                {
                    Array.Copy(BitConverter.GetBytes(srcData[0][i] * aIsOperate[0] / localFileInfo.factors[0]), 0, adata, p, int_len);
                    p += int_len;
                }
                for (int i = 0; i < fileInfo.sampleLen; ++i)
                {
                    Array.Copy(BitConverter.GetBytes(srcData[1][i] * aIsOperate[1] / localFileInfo.factors[1]), 0, adata, p, int_len);
                    p += int_len;
                }

                // Leaves the third and fourth blocks as zeros, as in SaveAHammerData.
                p += len;
                p += len;

                for (int i = 0; i < fileInfo.sampleLen; ++i)
                {
                    Array.Copy(BitConverter.GetBytes(srcData[2][i] * eIsOperate[0] / localFileInfo.factors[2] / 1.0e6f), 0, adata, p, int_len);
                    p += int_len;
                }
                for (int i = 0; i < fileInfo.sampleLen; ++i)
                {
                    Array.Copy(BitConverter.GetBytes(srcData[3][i] * eIsOperate[1] / localFileInfo.factors[3] / 1.0e6f), 0, adata, p, int_len);
                    p += int_len;
                }

                fs.Write(adata, 0, adata.Length);
                // After this, pos equals firstHammerPara + hammerCount × (235 + 24 × sampleLen),
                // the offset the reader computes for a hammer one past the last.
                pos += adata.Length;
            }
            fs.Seek(pos, SeekOrigin.Begin);
            p = 0;
            // An 11-byte trailer holding a fixed marker string padded with zeros follows the last
            // hammer. The loaders never read it.
            byte[] sbuf = new byte[11];
            dsbuf = Encoding.ASCII.GetBytes("ZallaRia");
            Array.Copy(dsbuf, 0, sbuf, p, dsbuf.Length);
            fs.Write(sbuf, 0, sbuf.Length);
            fs.Close();

            // The target is overwritten only once the temporary file is complete. The temporary
            // copy is then removed.
            System.IO.File.Copy(tfileName, fileName, true);
            System.IO.File.Delete(tfileName);
        }
        #endregion

        // State
        public bool ReadXmlSuccess
        {
            // True after the last loadPDTXData ran without an exception. That method never throws,
            // so callers check this flag instead.
            get { return _readxmlsuccess; }
        }
        private bool _readxmlsuccess;
        /// <summary>
        /// Message of the exception that stopped the last XML load. It keeps its old value after a
        /// successful load.
        /// </summary>
        public string Readxmlinfo
        {
            get { return _readxmlinfo; }
        }
        private string _readxmlinfo;

        /// <summary>
        /// Per-channel multipliers read from the binary hammer header. Loaders multiply samples by
        /// them and writers multiply by them again before dividing out the factors. The XML path
        /// sets all of them to 1.
        /// </summary>
        private int[] aIsOperate;
        private int[] eIsOperate;

        #region Load PDTX Data
        // Load PDTX Data
        private void loadPDTXData( bool onlyLoadWave )
        {
            // Every failure, from file access to a missing node or a bad date, ends in the catch
            // below. It is recorded in the status fields, and the channel data can be left partly
            // filled.
            try
            {
                _fileType = EFileType.PDTX;
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, XmlDocument fetches no external DTDs or entities while
                // loading.
                xmldoc.XmlResolver = null;
                //读取XML文档   
                xmldoc.Load( _fileName );
                // All nodes are looked up from the root element pdt. A document without it leaves
                // documentElmt null, and the next lookup throws into the catch.
                XmlNode documentElmt = xmldoc.SelectSingleNode( "pdt" );
                // 读取文件信息
                if( !onlyLoadWave )
                {
                    // The header and project sections are read only on the first load. Later
                    // hammer switches pass true and keep the header values, including any edits.
                    XmlNode fileInfoElmts = documentElmt.SelectSingleNode( "fileInfo" );
                    readFileInfo( ref fileInfo, fileInfoElmts );
                    // 读取工程信息
                    XmlNode prjElmts = documentElmt.SelectSingleNode( "prjCfg" );
                    readPrjCfg( ref fileInfo, prjElmts );
                }
                // 读取波形
                XmlNode allHammersDataElmts = documentElmt.SelectSingleNode( "hammersData" );
                // The XML hammers are zero-based, so hammer 1 is node 0.
                readAllHammersData( curHammerSeq - 1, allHammersDataElmts );
                _readxmlsuccess = true;
            }
            catch ( Exception ex )
            {
                _readxmlsuccess = false;
                _readxmlinfo = ex.Message;
            }
        }

        /// <summary>
        /// Resets the binary layout offsets to fixed values so an XML-loaded record can later be
        /// saved with the binary writers, and sets all operate flags to 1 so samples pass through
        /// unchanged.
        /// </summary>
        private void readFileInfo( ref CFileInfo fileInfo, XmlNode fileInfoNode )
        {
            fileInfo.description = "CYBENIA-DIMj";
            fileInfo.pdtVersion = 0;
            // These offsets leave room for the 130-byte project block at 50 (ending at 180) inside
            // a 291-byte header area.
            fileInfo.projectPara = 50;
            fileInfo.jobPara = 180;
            fileInfo.firstHammerPara = 291;
            fileInfo.time = "2013-01-01";
            // Arrays of four are used here, unlike the two-element E array from binary loading.
            // Only slots 0 and 1 are ever read.
            aIsOperate = new int[] { 1, 1, 1, 1 };
            eIsOperate = new int[] { 1, 1, 1, 1 };

            XmlElement ele_value = null;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "fileType" );
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "fileVer" );
            // The version text is parsed as hexadecimal, so "1A" gives 26. A missing or empty
            // element gives 0, which is what writeFileInfo's empty fileVer reads back as.
            fileInfo.pdtVersion = ele_value == null || ele_value.InnerText == "" ? 0 : Convert.ToInt32( ele_value.InnerText, 16 );
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "softName" );
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "fileInfo" );
            // readJobInfo runs after this and also sets instrument, from its softName element, so
            // that value is the one that remains.
            fileInfo.instrument = ele_value == null ? "" : ele_value.InnerText;
        }

        /// <summary>
        /// Reads the six sections of prjCfg in a fixed order. A missing section gives a null node,
        /// and the reader it is passed to throws, which ends the load in the catch.
        /// </summary>
        private void readPrjCfg( ref CFileInfo fileInfo, XmlNode prjNode )
        {
            XmlNode jobInfoNode = prjNode.SelectSingleNode( "jobInfo" );
            readJobInfo( ref fileInfo, jobInfoNode );
            XmlNode pileInfoNode = prjNode.SelectSingleNode( "pileInfo" );
            readPileInfo( ref fileInfo, pileInfoNode );
            XmlNode hammerInfoNode = prjNode.SelectSingleNode( "hammerInfo" );
            readHammerInfo( ref fileInfo, hammerInfoNode );
            XmlNode aSensorInfoNode = prjNode.SelectSingleNode( "ASensorsInfo" );
            readASensorsInfo( ref fileInfo, aSensorInfoNode );
            XmlNode eSensorInfoNode = prjNode.SelectSingleNode( "ESensorsInfo" );
            readESensorsInfo( ref fileInfo, eSensorInfoNode );
            XmlNode sampleInfoNode = prjNode.SelectSingleNode( "sampleInfo" );
            readSampleInfoDs( ref fileInfo, sampleInfoNode );
        }

        /// <summary>
        /// Each text field becomes an empty string when its element is missing.
        /// </summary>
        private void readJobInfo( ref CFileInfo fileInfo, XmlNode jobInfoNode )
        {
            XmlElement ele_value = null;
            ele_value = (XmlElement)jobInfoNode.SelectSingleNode( "prjName" );
            fileInfo.prjName = ele_value == null ? "" : ele_value.InnerText;
            ele_value = (XmlElement)jobInfoNode.SelectSingleNode( "company" );
            fileInfo.testCom = ele_value == null ? "" : ele_value.InnerText;
            ele_value = (XmlElement)jobInfoNode.SelectSingleNode( "tester" );
            fileInfo.tester = ele_value == null ? "" : ele_value.InnerText;
            ele_value = (XmlElement)jobInfoNode.SelectSingleNode( "softName" );
            fileInfo.instrument = ele_value == null ? "" : ele_value.InnerText;
            ele_value = (XmlElement)jobInfoNode.SelectSingleNode( "testTime" );
            fileInfo.testDate = ele_value == null ? "" : ele_value.InnerText;
        }

        /// <summary>
        /// Reads pile values and rescales each from its stored unit. A missing or unparsable value
        /// becomes 0, and parsing follows the current culture.
        /// </summary>
        private void readPileInfo( ref CFileInfo fileInfo, XmlNode fileInfoNode )
        {
            int nvalue = 0;
            float fvalue = 0.0f;
            XmlElement ele_value = null;

            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileName" );
            fileInfo.pileNo = ele_value == null ? "" : ele_value.InnerText;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileTotalLen" );
            // Lengths are scaled by 1e-3, so a stored 43500 becomes 43.5. writePileInfo multiplies
            // by 1e3 again.
            fileInfo.pileTotalLen = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-3f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileTestLen" );
            fileInfo.pileBelowLen = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-3f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileGraveLen" );
            fileInfo.pileInLen = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-3f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileD" );
            fileInfo.diameter = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileCrossArea" );
            // Areas are scaled by 1e-6, so 236000 becomes 0.236.
            fileInfo.pArea = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-6f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileTestCrossArea" );
            fileInfo.tArea = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-6f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileBottomCrossArea" );
            fileInfo.pBottomArea = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-6f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileDensity" );
            // Densities are scaled by 1e-3, so 2650000 becomes 2650.
            fileInfo.pDensity = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-3f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileTestDensity" );
            fileInfo.tDensity = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-3f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileAvgSpeed" );
            // Velocities are scaled by 1e-6, so 4200000 becomes 4.2.
            fileInfo.avgVelocity = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-6f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "pileTestSpeed" );
            fileInfo.tVelocity = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-6f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "designCapacity" );
            // The capacity is parsed as an integer and scaled by 1e-3, and the cast drops the
            // fraction: 10500 becomes 10.
            fileInfo.designLoad = ele_value == null || !int.TryParse( ele_value.InnerText, out nvalue ) ? 0 : (int)(nvalue * 1.0e-3f);
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "safetyFactor" );
            fileInfo.secureQ = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "remark" );
            fileInfo.remark = ele_value == null ? "" : ele_value.InnerText;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "sounding" );
            // This value goes into fileInfo.jobInfo, not a top-level field.
            fileInfo.jobInfo.m_Sounding = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-3f;
            ele_value = (XmlElement)fileInfoNode.SelectSingleNode( "buildingTime" );

            // Convert.ToDateTime throws on text it cannot parse, which fails the whole load
            // through the caller's catch. A parsed time is moved back 31 days, and writePileInfo
            // adds them again.
            fileInfo.buildData = ele_value == null ? "" : Convert.ToDateTime(ele_value.InnerText).AddDays(-31.0).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Reads the hammer section. The drop distance is scaled by 1e-3 and the weight by 1e-4.
        /// </summary>
        private void readHammerInfo( ref CFileInfo fileInfo, XmlNode hammerInfoNode )
        {
            int nvalue = 0;
            float fvalue = 0.0f;
            XmlElement ele_value = null;

            ele_value = (XmlElement)hammerInfoNode.SelectSingleNode( "dropDistance" );
            fileInfo.fallenDisplace = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-3f;
            ele_value = (XmlElement)hammerInfoNode.SelectSingleNode( "hammerWeight" );
            // A stored weight of 30000 becomes 3.0, and writeHammerInfo multiplies by 1e4 to
            // restore it.
            fileInfo.hammerWeight = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue * 1.0e-4f;
            ele_value = (XmlElement)hammerInfoNode.SelectSingleNode( "hammerType" );
            fileInfo.hammerType = ele_value == null || !int.TryParse( ele_value.InnerText, out nvalue ) ? 0 : nvalue;
        }

        /// <summary>
        /// Only the first two sensorInfo nodes are used, giving factors[0] and factors[1] and the A
        /// adjustment factors. Later nodes are read but dropped.
        /// </summary>
        private void readASensorsInfo( ref CFileInfo fileInfo, XmlNode ASensorsInfoNode )
        {
            XmlNodeList sensorNodes = ASensorsInfoNode.SelectNodes( "sensorInfo" );
            for( int i = 0; i < sensorNodes.Count; ++i )
            {
                float sensorArg = 0.0f, adjustArg = 0.0f;
                readSensorInfo(out sensorArg, out adjustArg, sensorNodes[i]);
                switch (i)
                {
                    case 0:
                        fileInfo.factors[0] = sensorArg;
                        fileInfo.a1AdjFactor = adjustArg;
                        break;
                    case 1:
                        fileInfo.factors[1] = sensorArg;
                        fileInfo.a2AdjFactor = adjustArg;
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads one sensor's factor and adjustment, each 0 when missing or unparsable. A zero
        /// factor makes readWavesData load that channel as all zeros.
        /// </summary>
        private void readSensorInfo( out float sensorArg, out float adjustArg, XmlNode sensorsInfoNode )
        {
            float fvalue = 0.0f;
            XmlElement ele_value = null;

            ele_value = (XmlElement)sensorsInfoNode.SelectSingleNode( "sensorArg" );
            sensorArg = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue;
            ele_value = (XmlElement)sensorsInfoNode.SelectSingleNode( "adjustArg" );
            adjustArg = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue;
        }

        /// <summary>
        /// Same scheme as readASensorsInfo, mapping the first two E sensors to factors[2] and
        /// factors[3].
        /// </summary>
        private void readESensorsInfo( ref CFileInfo fileInfo, XmlNode ESensorsInfoNode )
        {
            XmlNodeList sensorNodes = ESensorsInfoNode.SelectNodes( "sensorInfo" );
            for( int i = 0; i < sensorNodes.Count; ++i )
            {
                float sensorArg = 0.0f, adjustArg = 0.0f;
                readSensorInfo(out sensorArg, out adjustArg, sensorNodes[i]);
                switch (i)
                {
                    case 0:
                        fileInfo.factors[2] = sensorArg;
                        fileInfo.e1AdjFactor = adjustArg;
                        break;
                    case 1:
                        fileInfo.factors[3] = sensorArg;
                        fileInfo.e2AdjFactor = adjustArg;
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the sampling values without rescaling. The interval is kept as written, unlike the
        /// binary form, which stores it a thousand times larger.
        /// </summary>
        private void readSampleInfoDs( ref CFileInfo fileInfo, XmlNode sampleInfoNode )
        {
            int nvalue = 0;
            float fvalue = 0.0f;
            XmlElement ele_value = null;

            ele_value = (XmlElement)sampleInfoNode.SelectSingleNode( "sampleInterval" );
            fileInfo.interval = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue;
            ele_value = (XmlElement)sampleInfoNode.SelectSingleNode( "sampleLen" );
            // sampleLen sets how many zeros readAllHammersData pre-fills in each channel.
            fileInfo.sampleLen = ele_value == null || !int.TryParse( ele_value.InnerText, out nvalue ) ? 0 : nvalue;
            ele_value = (XmlElement)sampleInfoNode.SelectSingleNode( "graveDepth" );
            fileInfo.originalInLen = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue;
            ele_value = (XmlElement)sampleInfoNode.SelectSingleNode( "preDepthPerHammer" );
            fileInfo.preDepthPerHammer = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue;
            ele_value = (XmlElement)sampleInfoNode.SelectSingleNode( "preHammerCnt" );
            fileInfo.preHammerCount = ele_value == null || !int.TryParse( ele_value.InnerText, out nvalue ) ? 0 : nvalue;
            ele_value = (XmlElement)sampleInfoNode.SelectSingleNode( "Jc" );
            fileInfo.jc = ele_value == null || !float.TryParse( ele_value.InnerText, out fvalue ) ? 0.0f : fvalue;
        }

        /// <summary>
        /// Sets hammerCount from the number of hammerData nodes, then zero-fills all four channels
        /// to sampleLen and loads only the hammer at index chn. A hammer missing from the file
        /// leaves flat zero channels.
        /// </summary>
        private void readAllHammersData( int chn, XmlNode allHammersDataNode )
        {
            XmlNodeList hammersDataNode = allHammersDataNode.SelectNodes( "hammerData" );
            fileInfo.hammerCount = hammersDataNode.Count;
            for (int j = 0; j < srcData.Count; ++j)
            {
                bakData[j].Clear();
                srcData[j].Clear();
                for (int i = 0; i < fileInfo.sampleLen; ++i)
                {
                    bakData[j].Add(0.0f);
                    srcData[j].Add(0.0f);
                }
            }
            // An index past the last node leaves the zero fill in place instead of throwing.
            if ( chn < hammersDataNode.Count )
                readSingleHammerData( chn, hammersDataNode[chn] );
        }

        /// <summary>
        /// Needs at least six wave nodes. Waves 0, 1, 4 and 5 go to channels A, A2, E and E2,
        /// matching the channel numbers writeWaveData fills.
        /// </summary>
        private void readSingleHammerData( int idx, XmlNode hammerDataNode )
        {
            XmlNode wavesNode = hammerDataNode.SelectSingleNode( "waves" );
            XmlNodeList waveNodes = wavesNode.SelectNodes( "wave" );
            readWavesData( 0, waveNodes[0] );    //wave A data
            readWavesData( 1, waveNodes[1] );    //wave A2 data
            readWavesData( 2, waveNodes[4] );    //wave E data
            readWavesData( 3, waveNodes[5] );    //wave E2 data
        }

        /// <summary>
        /// Decodes one Base64 wave into four-byte floats, multiplies each by the channel factor,
        /// and fills srcData and bakData. The channel's sample count then follows the data rather
        /// than sampleLen.
        /// </summary>
        private void readWavesData( int idx, XmlNode waveNode )
        {
            string base64str = ((XmlElement)waveNode).InnerText;
            byte[] buf = System.Convert.FromBase64String( base64str );
			// An empty wave keeps the zero fill from readAllHammersData, because the lists are
			// cleared only when there is data to replace them.
			if (buf.Length > 0)
			{
				bakData[idx].Clear ();
				srcData[idx].Clear ();
			}
            // The factor index equals the channel index, so channel 2 (E) uses factors[2], as the
            // E sensor reader assigns it.
            float f = fileInfo.factors[idx];
            for (int i = 0; i < buf.Length; i+= 4)
            {
                float v = BitConverter.ToSingle(buf, i);
                v = v * f;
                srcData[idx].Add(v);
                bakData[idx].Add(v);
            }
        }
        #endregion

        #region Write PDTX File
        /// <summary>
        /// Builds the whole XML document in memory and saves it only at the end, so when
        /// pdtFileName is the file being read, every hammer is read before the file is overwritten.
        /// </summary>
        public void writePdtxFile( string pdtFileName, bool single )
        {
            //创建一个XML文档  
            XmlDocument xmldoc = new XmlDocument();
            //创建该XML文档的声明节点  
            XmlDeclaration xmldec = xmldoc.CreateXmlDeclaration( "1.0", "UTF-8", null );
            //将声明节点添加到XML文档之中形成树结构  
            xmldoc.AppendChild( xmldec );
            //创建根节点"pdt"  
            XmlElement root = xmldoc.CreateElement( "pdt" );
            xmldoc.AppendChild( root );
            XmlElement fileInfoElmts = xmldoc.CreateElement( "fileInfo" );
            writeFileInfo( fileInfo, xmldoc, fileInfoElmts );
            root.AppendChild( fileInfoElmts );
            XmlElement prjElmts = xmldoc.CreateElement( "prjCfg" );
            writePrjCfg( fileInfo, xmldoc, prjElmts );
            root.AppendChild( prjElmts );
            XmlElement hammersDataElmts = xmldoc.CreateElement( "hammersData" );
            // With single, only the samples now in srcData are written, as one hammer with index
            // 0. Otherwise each hammer is loaded through m_curHammerSeq and written in turn.
            if ( single )
                writeHammersData(0, fileInfo, xmldoc, hammersDataElmts );
            else
            {
                // As in SaveAllHammerData, the assignment for hammer 1 reloads nothing if it is
                // already current, and the last hammer is left current afterwards.
                for( int i = 0; i < fileInfo.hammerCount; ++i )
                {
                    m_curHammerSeq = (i + 1);
                    writeHammersData( i, fileInfo, xmldoc, hammersDataElmts );
                }
            }
            root.AppendChild( hammersDataElmts );
            xmldoc.Save( pdtFileName );
        }

        /// <summary>
        /// Writes a fixed type marker and an empty version. readFileInfo turns the empty version
        /// into 0 and does not use the type.
        /// </summary>
        private void writeFileInfo( CFileInfo fileInfo, XmlDocument xmldoc, XmlElement fileInfoElmt )
        {
            XmlElement ele_value = null;
            ele_value = xmldoc.CreateElement( "fileType" );
            ele_value.InnerText = "VELDADEX-PDT-ANALYSER";
            fileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "fileVer" );
            ele_value.InnerText = "";
            fileInfoElmt.AppendChild( ele_value );
        }

        /// <summary>
        /// Writes the six sections in the order and under the names that readPrjCfg looks up.
        /// </summary>
        private void writePrjCfg( CFileInfo fileInfo, XmlDocument xmldoc, XmlElement prjCfgElmt )
        {
            XmlElement jobInfoNode = xmldoc.CreateElement( "jobInfo" );
            writeJobInfo( fileInfo, xmldoc, jobInfoNode );
            prjCfgElmt.AppendChild( jobInfoNode );

            XmlElement pileInfoNode = xmldoc.CreateElement( "pileInfo" );
            writePileInfo( fileInfo, xmldoc, pileInfoNode );
            prjCfgElmt.AppendChild( pileInfoNode );
            XmlElement hammerInfoNode = xmldoc.CreateElement( "hammerInfo" );
            writeHammerInfo( fileInfo, xmldoc, hammerInfoNode );
            prjCfgElmt.AppendChild( hammerInfoNode );
            XmlElement aSensorInfoNode = xmldoc.CreateElement( "ASensorsInfo" );
            writeASensorsInfo( fileInfo, xmldoc, aSensorInfoNode );
            prjCfgElmt.AppendChild( aSensorInfoNode );
            XmlElement eSensorInfoNode = xmldoc.CreateElement( "ESensorsInfo" );
            writeESensorsInfo( fileInfo, xmldoc, eSensorInfoNode );
            prjCfgElmt.AppendChild( eSensorInfoNode );
            XmlElement sampleInfoNode = xmldoc.CreateElement( "sampleInfo" );
            writeSampleInfoDs( fileInfo, xmldoc, sampleInfoNode );
            prjCfgElmt.AppendChild( sampleInfoNode );
        }

        /// <summary>
        /// The element names here match readJobInfo, so these five values read back unchanged.
        /// </summary>
        private void writeJobInfo( CFileInfo fileInfo, XmlDocument xmldoc, XmlElement jobInfoElmt )
        {
            XmlElement ele_value = null;
            ele_value = xmldoc.CreateElement( "prjName" );
            ele_value.InnerText = fileInfo.prjName;
            jobInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "company" );
            ele_value.InnerText = fileInfo.testCom;
            jobInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "tester" );
            ele_value.InnerText = fileInfo.tester;
            jobInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "softName" );
            ele_value.InnerText = fileInfo.instrument;
            jobInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "testTime" );
            ele_value.InnerText = fileInfo.testDate;
            jobInfoElmt.AppendChild( ele_value );
        }

        /// <summary>
        /// Each value is multiplied by the inverse of the factor readPileInfo applies, so a
        /// read-then-write leaves the stored numbers as they were, apart from float rounding.
        /// </summary>
        private void writePileInfo( CFileInfo fileInfo, XmlDocument xmldoc, XmlElement pileInfoElmt )
        {
            XmlElement ele_value = null;
            ele_value = xmldoc.CreateElement( "pileName" );
            ele_value.InnerText = fileInfo.pileNo;
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileTotalLen" );
            ele_value.InnerText = (fileInfo.pileTotalLen * 1.0e+3f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileTestLen" );
            ele_value.InnerText = (fileInfo.pileBelowLen * 1.0e+3f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileGraveLen" );
            ele_value.InnerText = (fileInfo.pileInLen * 1.0e+3f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileD" );
            ele_value.InnerText = fileInfo.diameter.ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileCrossArea" );
            ele_value.InnerText = (fileInfo.pArea * 1.0e+6f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileTestCrossArea" );
            ele_value.InnerText = (fileInfo.tArea * 1.0e+6f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileBottomCrossArea" );
            ele_value.InnerText = (fileInfo.pBottomArea * 1.0e+6f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileDensity" );
            ele_value.InnerText = (fileInfo.pDensity * 1.0e+3f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileTestDensity" );
            ele_value.InnerText = (fileInfo.tDensity * 1.0e+3f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileAvgSpeed" );
            ele_value.InnerText = (fileInfo.avgVelocity * 1.0e+6f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileTestSpeed" );
            ele_value.InnerText = (fileInfo.tVelocity * 1.0e+6f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "designCapacity" );
            // The integer capacity is written as a float string. 10 becomes "10000", which
            // int.TryParse accepts on the way back.
            ele_value.InnerText = (fileInfo.designLoad * 1.0e+3f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "safetyFactor" );
            ele_value.InnerText = fileInfo.secureQ.ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "remark" );
            ele_value.InnerText = fileInfo.remark;
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "sounding" );
            ele_value.InnerText = (fileInfo.jobInfo.m_Sounding * 1.0e+3f).ToString();
            pileInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "buildingTime" );
            // The reader takes 31 days off the stored time, so they are added back here.
            DateTime built;
            // A time that does not parse is written back as its original text.
            ele_value.InnerText = DateTime.TryParse( fileInfo.buildData, out built ) ? built.AddDays( 31.0 ).ToString( "yyyy-MM-dd HH:mm:ss" ) : fileInfo.buildData;
            pileInfoElmt.AppendChild( ele_value );
        }

        /// <summary>
        /// Writes the inverse of readHammerInfo: distance × 1e3 and weight × 1e4.
        /// </summary>
        private void writeHammerInfo( CFileInfo fileInfo, XmlDocument xmldoc, XmlElement hammerInfoElmt )
        {
            XmlElement ele_value = null;
            ele_value = xmldoc.CreateElement( "dropDistance" );
            ele_value.InnerText = (fileInfo.fallenDisplace * 1.0e+3f).ToString();
            hammerInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "hammerWeight" );
            ele_value.InnerText = (fileInfo.hammerWeight * 1.0e+4f).ToString();
            hammerInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "hammerType" );
            ele_value.InnerText = fileInfo.hammerType.ToString();
            hammerInfoElmt.AppendChild( ele_value );
        }

        /// <summary>
        /// Always writes four A sensors: the two real ones enabled with their factors, and two
        /// disabled with factor 1 and adjustment 0. The reader keeps only the first two.
        /// </summary>
        private void writeASensorsInfo( CFileInfo fileInfo, XmlDocument xmldoc, XmlElement aSensorsInfoElmt )
        {
            writeSensorsInfo( 0, 1, fileInfo.factors[0], fileInfo.a1AdjFactor, xmldoc, aSensorsInfoElmt );
            writeSensorsInfo( 0, 1, fileInfo.factors[1], fileInfo.a2AdjFactor, xmldoc, aSensorsInfoElmt );
            writeSensorsInfo( 0, 0, 1, 0, xmldoc, aSensorsInfoElmt );
            writeSensorsInfo( 0, 0, 1, 0, xmldoc, aSensorsInfoElmt );
        }
        private void writeESensorsInfo( CFileInfo fileInfo, XmlDocument xmldoc, XmlElement eSensorsInfoElmt )
        {
            writeSensorsInfo( 1, 1, fileInfo.factors[2], fileInfo.e1AdjFactor, xmldoc, eSensorsInfoElmt );
            writeSensorsInfo( 1, 1, fileInfo.factors[3], fileInfo.e2AdjFactor, xmldoc, eSensorsInfoElmt );
            writeSensorsInfo( 1, 0, 1, 0, xmldoc, eSensorsInfoElmt );
            writeSensorsInfo( 1, 0, 1, 0, xmldoc, eSensorsInfoElmt );
        }

        /// <summary>
        /// sensorType is written as 0 for the A group and 1 for the E group. The reader ignores
        /// both it and enabled.
        /// </summary>
        private void writeSensorsInfo( int sensorType, int enabled, float sensorArg, float adjustArg, XmlDocument xmldoc, XmlElement sensorsInfoElmt )
        {
            XmlElement sensorInfoElmt = null;
            sensorInfoElmt = xmldoc.CreateElement( "sensorInfo" );
            XmlElement ele_value = null;
            ele_value = xmldoc.CreateElement( "sensorType" );
            ele_value.InnerText = sensorType.ToString();
            sensorInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "enabled" );
            ele_value.InnerText = enabled.ToString();
            sensorInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "sensorArg" );
            ele_value.InnerText = sensorArg.ToString();
            sensorInfoElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "adjustArg" );
            ele_value.InnerText = adjustArg.ToString();
            sensorInfoElmt.AppendChild( ele_value );
            sensorsInfoElmt.AppendChild( sensorInfoElmt );
        }

        /// <summary>
        /// Writes the sampling values unscaled, the counterpart of readSampleInfoDs.
        /// </summary>
        private void writeSampleInfoDs( CFileInfo fileInfo, XmlDocument xmldoc, XmlElement sampleInfoDsElmt )
        {
            XmlElement ele_value = null;
            ele_value = xmldoc.CreateElement( "sampleInterval" );
            ele_value.InnerText = fileInfo.interval.ToString();
            sampleInfoDsElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "sampleLen" );
            ele_value.InnerText = fileInfo.sampleLen.ToString();
            sampleInfoDsElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "graveDepth" );
            ele_value.InnerText = fileInfo.originalInLen.ToString();
            sampleInfoDsElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "preDepthPerHammer" );
            ele_value.InnerText = fileInfo.preDepthPerHammer.ToString();
            sampleInfoDsElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "preHammerCnt" );
            ele_value.InnerText = fileInfo.preHammerCount.ToString();
            sampleInfoDsElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "Jc" );
            ele_value.InnerText = fileInfo.jc.ToString();
            sampleInfoDsElmt.AppendChild( ele_value );
        }

        /// <summary>
        /// Wraps one hammer in a hammerData element. The reader counts these elements to set
        /// hammerCount.
        /// </summary>
        private void writeHammersData( int chn, CFileInfo fileInfo, XmlDocument xmldoc, XmlElement hammersDataElmt )
        {
            XmlElement hammerDataElmt = null;
            hammerDataElmt = xmldoc.CreateElement( "hammerData" );
            writeHammerData( chn, fileInfo, xmldoc, hammerDataElmt );
            hammersDataElmt.AppendChild( hammerDataElmt );
        }

        /// <summary>
        /// Besides the waves, each hammer carries fixed positions and its own copy of the project
        /// section. readSingleHammerData reads only the waves.
        /// </summary>
        private void writeHammerData( int chn, CFileInfo fileInfo, XmlDocument xmldoc, XmlElement hammerDataElmt )
        {
            XmlElement ele_value = null;

            ele_value = xmldoc.CreateElement( "index" );
            // The index is the zero-based hammer number, or 0 in single mode.
            ele_value.InnerText = chn.ToString();
            hammerDataElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileTopPos" );
            ele_value.InnerText = "0";
            hammerDataElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileBottomPos" );
            // The bottom position is set to the sample count, so the marked span covers the whole
            // record.
            ele_value.InnerText = fileInfo.sampleLen.ToString();
            hammerDataElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "defectPos" );
            ele_value.InnerText = "0";
            hammerDataElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "analyType" );
            ele_value.InnerText = "0";
            hammerDataElmt.AppendChild( ele_value );
            ele_value = xmldoc.CreateElement( "pileLen" );
            // Written here without the 1e3 factor applied to pileTotalLen in the pileInfo section.
            ele_value.InnerText = fileInfo.pileTotalLen.ToString();
            hammerDataElmt.AppendChild( ele_value );
            XmlElement tElement = xmldoc.CreateElement( "prjCfg" );
            writePrjCfg( fileInfo, xmldoc, tElement );
            hammerDataElmt.AppendChild( tElement );

            XmlElement wavesDataElmt = xmldoc.CreateElement( "waves" );
            // Eight wave slots are written, and only 0, 1, 4 and 5 carry data. This keeps the
            // positions readSingleHammerData indexes.
            for (int i = 0; i < 8; ++i )
            {
                writeWaveData(i, fileInfo, xmldoc, wavesDataElmt);
            }
            hammerDataElmt.AppendChild( wavesDataElmt );
        }

        /// <summary>
        /// Maps wave slot numbers to channels, 0→A, 1→A2, 4→E, 5→E2. Every other slot is written as
        /// an empty element.
        /// </summary>
        private void writeWaveData( int chn, CFileInfo fileInfo, XmlDocument xmldoc, XmlElement wavesDataElmt )
        {
            XmlElement waveDataElmt = xmldoc.CreateElement( "wave" );
            string str = "";
            int dsidx = -1;
            switch( chn )
            {
                case 0:// A Wave
                case 1:// A2 Wave
                    dsidx = chn;
                    break;
                case 4:// E Wave
                    dsidx = 2;
                    break;
                case 5:// E2 Wave
                    dsidx = 3;
                    break;
            }
            if (dsidx != -1)
            {
                // Stored without the channel factor, which readWavesData multiplies in again.
                str = toBase64String(srcData[dsidx].Select(v => v / fileInfo.factors[dsidx]).ToList());
            }
            waveDataElmt.InnerText = str;
            wavesDataElmt.AppendChild( waveDataElmt );
        }

        /// <summary>
        /// Packs each float into four bytes in the machine's byte order, as BitConverter does, then
        /// encodes the buffer. 1024 samples give 4096 bytes and 5464 Base64 characters.
        /// </summary>
        private string toBase64String( List<float> data )
        {
            byte[] buf = new byte[data.Count * 4];
            for( int i = 0; i < data.Count; ++i )
            {
                Array.Copy( BitConverter.GetBytes( data[i] ), 0, buf, 4 * i, 4 );
            }

            // An empty list gives an empty string, which readWavesData decodes to no samples and
            // so leaves that channel's zero fill.
            string str = Convert.ToBase64String( buf );
            return str;
        }
        #endregion
    }
}
