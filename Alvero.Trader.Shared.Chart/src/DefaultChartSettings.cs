/*
 * Holds process-wide default chart settings in static fields, each with a built-in default and a
 * plain get/set property, and saves them as one binary record. Write emits the fields in a fixed
 * order with the fast serialization writer: integers in optimized form, booleans plainly and
 * strings directly. Read must consume the same order and the same encodings, so the two methods
 * have to change together. Most fields must be present in the stream, but the last three,
 * zoomFactor, showTradeLine and showOrders, are read only if bytes remain. Records that end before
 * them still load and keep the current values. License is neither written nor read.
 */
using System;

using Alvero.Serialization.Fast;

namespace Alvero.Trader.Shared.Chart 
{
    [Serializable]
    public static class DefaultChartSettings
    {
        /// <summary>
        /// Gets or sets live data status
        /// </summary>
        private static int liveData = 0;
        public static int LiveData
        {
            get { return liveData; }
            set { liveData = value; }
        }

        /// <summary>
        /// Gets or sets EOD cycle base
        /// </summary>
        private static int eODBase = 4;
        /// <summary>
        /// Base, repeat and chart type are kept as plain integer codes, for EOD and for LIVE alike;
        /// nothing here checks their ranges.
        /// </summary>
        public static int EODBase
        {
            get { return eODBase; }
            set { eODBase = value; }
        }

        /// <summary>
        /// Gets or sets EOD cycle repeat
        /// </summary>
        private static int eODRepeat = 1;
        public static int EODRepeat
        {
            get { return eODRepeat; }
            set { eODRepeat = value; }
        }

        /// <summary>
        /// Gets or sets EOD chart type
        /// </summary>
        private static int eODChartType = 3;
        public static int EODChartType
        {
            get { return eODChartType; }
            set { eODChartType = value; }
        }

        /// <summary>
        /// Gets or sets LIVE cycle base
        /// </summary>
        private static int lIVEBase = 0;
        public static int LIVEBase
        {
            get { return lIVEBase; }
            set { lIVEBase = value; }
        }

        /// <summary>
        /// Gets or sets LIVE cycle repeat
        /// </summary>
        private static int lIVERepeat = 1;
        public static int LIVERepeat
        {
            get { return lIVERepeat; }
            set { lIVERepeat = value; }
        }

        /// <summary>
        /// Gets or sets LIVE cycle chart type
        /// </summary>
        private static int lIVEChartType = 3;
        public static int LIVEChartType
        {
            get { return lIVEChartType; }
            set { lIVEChartType = value; }
        }

        // Settings
        private static int liveCount = 20000;
        public static int LiveCount
        {
            get { return liveCount; }
            set { liveCount = value; }
        }

        private static int license = 0;
        /// <summary>
        /// License has no slot in the record, so loading or saving settings leaves it at its
        /// in-memory value, 0 unless set.
        /// </summary>
        public static int License
        {
            get { return license; }
            set { license = value; }
        }

        private static int crossCursorMouseMode = 1;
        public static int CrossCursorMouseMode
        {
            get { return crossCursorMouseMode; }
            set { crossCursorMouseMode = value; }
        }

        private static bool showCrossCursor = true;
        public static bool ShowCrossCursor
        {
            get { return showCrossCursor; }
            set { showCrossCursor = value; }
        }

        private static bool showCursorLabel = true;
        public static bool ShowCursorLabel
        {
            get { return showCursorLabel; }
            set { showCursorLabel = value; }
        }

        private static int latestValueType = 2;
        public static int LatestValueType
        {
            get { return latestValueType; }
            set { latestValueType = value; }
        }

        private static int scaleType = 0;
        public static int ScaleType
        {
            get { return scaleType; }
            set { scaleType = value; }
        }

        private static bool showIndicatorValues = true;
        public static bool ShowIndicatorValues
        {
            get { return showIndicatorValues; }
            set { showIndicatorValues = value; }
        }

        private static bool showOverlayValues = false;
        public static bool ShowOverlayValues
        {
            get { return showOverlayValues; }
            set { showOverlayValues = value; }
        }

        private static int stickRenderType = 0;
        public static int StickRenderType
        {
            get { return stickRenderType; }
            set { stickRenderType = value; }
        }

        private static int stockBars = 75;
        public static int StockBars
        {
            get { return stockBars; }
            set { stockBars = value; }
        }

        /// <summary>
        /// zoomFactor is the first field Read treats as optional; its default of 10 stays when a
        /// record ends before it.
        /// </summary>
        private static int zoomFactor = 10;
        /// <summary>
        /// Gets or sets default chart zoom factor
        /// </summary>
        public static int ZoomFactor
        {
            get { return zoomFactor; }
            set { zoomFactor = value; }
        }

        private static int mouseWheelMode = 1;
        public static int MouseWheelMode
        {
            get { return mouseWheelMode; }
            set { mouseWheelMode = value; }
        }

        private static int mouseZoomMode = 1;
        public static int MouseZoomMode
        {
            get { return mouseZoomMode; }
            set { mouseZoomMode = value; }
        }

        private static string eODdefaultFormulas = "MAIN#";
        /// <summary>
        /// The formula and cycle strings are semicolon-separated lists of names. This class stores
        /// them as given and never splits, trims or checks them; that is left to their readers.
        /// </summary>
        public static string EODDefaultFormulas
        {
            get { return eODdefaultFormulas; }
            set { eODdefaultFormulas = value; }
        }

        private static string eODfavoriteCycles = "DAY1;DAY3;WEEK1;WEEK2;MONTH1;MONTH3;MONTH6;YEAR1";
        public static string EODFavoriteCycles
        {
            get { return eODfavoriteCycles; }
            set { eODfavoriteCycles = value; }
        }

        private static string eODfavoriteFormulas = "VOLMA;AreaRSI;CCI;OBV;ATR;FastSTO;SlowSTO;ROC;TRIX;WR;AD;CMF;PPO;StochRSI;ULT;BBWidth;PVO";
        public static string EODFavoriteFormulas
        {
            get { return eODfavoriteFormulas; }
            set { eODfavoriteFormulas = value; }
        }

        private static string lIVEdefaultFormulas = "MAIN#";
        public static string LIVEDefaultFormulas
        {
            get { return lIVEdefaultFormulas; }
            set { lIVEdefaultFormulas = value; }
        }

        private static string lIVEfavoriteCycles = "MINUTE1;MINUTE5;MINUTE10;MINUTE15;MINUTE20;MINUTE30;MINUTE60;MINUTE90;MINUTE120";
        public static string LIVEFavoriteCycles
        {
            get { return lIVEfavoriteCycles; }
            set { lIVEfavoriteCycles = value; }
        }

        private static string lIVEfavoriteFormulas = "VOLMA;AreaRSI;CCI;OBV;ATR;FastSTO;SlowSTO;ROC;TRIX;WR;AD;CMF;PPO;StochRSI;ULT;BBWidth;PVO";
        public static string LIVEFavoriteFormulas
        {
            get { return lIVEfavoriteFormulas; }
            set { lIVEfavoriteFormulas = value; }
        }

        private static bool showTradeLine = false;
        /// <summary>
        /// showTradeLine and showOrders are optional in Read, like zoomFactor, and both default to
        /// false.
        /// </summary>
        public static bool ShowTradeLine
        {
            get { return showTradeLine; }
            set { showTradeLine = value; }
        }

        private static bool showOrders = false;
        public static bool ShowOrders
        {
            get { return showOrders; }
            set { showOrders = value; }
        }

        /// <summary>
        /// Reads a record written by Write, field by field. The stream carries no field names, so
        /// the order here must match Write exactly. A field moved or inserted in only one of the
        /// two methods would shift every later value into the wrong field.
        /// </summary>
        public static void Read(SerializationReader sr)
        {
            liveData = sr.ReadOptimizedInt32();
            eODBase = sr.ReadOptimizedInt32();
            eODRepeat = sr.ReadOptimizedInt32();
            eODChartType = sr.ReadOptimizedInt32();
            lIVEBase = sr.ReadOptimizedInt32();
            lIVERepeat = sr.ReadOptimizedInt32();
            lIVEChartType = sr.ReadOptimizedInt32();

            // liveCount follows the LIVE cycle settings directly, because License, which sits
            // between them among the properties, is not stored.
            liveCount = sr.ReadOptimizedInt32();
            crossCursorMouseMode = sr.ReadOptimizedInt32();
            showCrossCursor = sr.ReadBoolean();
            showCursorLabel = sr.ReadBoolean();

            latestValueType = sr.ReadOptimizedInt32();
            scaleType = sr.ReadOptimizedInt32();

            showIndicatorValues = sr.ReadBoolean();
            showOverlayValues = sr.ReadBoolean();

            stickRenderType = sr.ReadOptimizedInt32();
            stockBars = sr.ReadOptimizedInt32();
            mouseWheelMode = sr.ReadOptimizedInt32();
            mouseZoomMode = sr.ReadOptimizedInt32();

            // The six strings are read with ReadStringDirect to pair with the WriteStringDirect
            // calls in Write.
            eODdefaultFormulas = sr.ReadStringDirect();
            eODfavoriteCycles = sr.ReadStringDirect();
            eODfavoriteFormulas = sr.ReadStringDirect();

            lIVEdefaultFormulas = sr.ReadStringDirect();
            lIVEfavoriteCycles = sr.ReadStringDirect();
            lIVEfavoriteFormulas = sr.ReadStringDirect();

            // Each optional tail value is read only while the underlying stream still has bytes. A
            // record ending after zoomFactor therefore sets the zoom but leaves both flags
            // unchanged. The check uses the whole stream's length, so it works as an end marker
            // only when this record is the last data in the stream.
            if (sr.BaseStream.Position < sr.BaseStream.Length)
                zoomFactor = sr.ReadOptimizedInt32();

            if (sr.BaseStream.Position < sr.BaseStream.Length)
                showTradeLine = sr.ReadBoolean();

            if (sr.BaseStream.Position < sr.BaseStream.Length)
                showOrders = sr.ReadBoolean();
        }

        /// <summary>
        /// Always writes all persisted fields, the optional tail included, so records saved here
        /// carry every value Read can take.
        /// </summary>
        public static void Write(SerializationWriter sw)
        {
            // Integers go through WriteOptimized, which Read pairs with ReadOptimizedInt32;
            // booleans use plain Write, paired with ReadBoolean.
            sw.WriteOptimized(liveData);
            sw.WriteOptimized(eODBase);
            sw.WriteOptimized(eODRepeat);
            sw.WriteOptimized(eODChartType);
            sw.WriteOptimized(lIVEBase);
            sw.WriteOptimized(lIVERepeat);
            sw.WriteOptimized(lIVEChartType);

            sw.WriteOptimized(liveCount);
            sw.WriteOptimized(crossCursorMouseMode);
            sw.Write(showCrossCursor);
            sw.Write(showCursorLabel);

            sw.WriteOptimized(latestValueType);
            sw.WriteOptimized(scaleType);

            sw.Write(showIndicatorValues);
            sw.Write(showOverlayValues);

            sw.WriteOptimized(stickRenderType);
            sw.WriteOptimized(stockBars);
            sw.WriteOptimized(mouseWheelMode);
            sw.WriteOptimized(mouseZoomMode);

            sw.WriteStringDirect(eODdefaultFormulas);
            sw.WriteStringDirect(eODfavoriteCycles);
            sw.WriteStringDirect(eODfavoriteFormulas);
            sw.WriteStringDirect(lIVEdefaultFormulas);
            sw.WriteStringDirect(lIVEfavoriteCycles);
            sw.WriteStringDirect(lIVEfavoriteFormulas);
            // zoomFactor is written right after the strings, where Read first checks for remaining
            // bytes. A new field would have to be appended after showOrders and read behind the
            // same check, so that shorter, older records still load.
            sw.WriteOptimized(zoomFactor);

            sw.Write(showTradeLine);
            sw.Write(showOrders);
        }
    }
}
