/*
 * Holds the shared data types: a property-change base class, a decimal planar location with vector
 * arithmetic and skew-axis conversions, a progress tracker, JSON file persistence, Prism event
 * types, delegate signatures and enumerations. Location, CheckId and TaskInfo inherit
 * BaseNotifible and send every setter through UpdateProperty, so listeners get PropertyChanged
 * only when a stored value really changes. The Location operators build new instances and leave
 * their operands untouched. TaskInfo recomputes CompletePercent whenever Complete or Total is set,
 * so the two can be assigned in either order.
 */
namespace DataTypes
{
    using Newtonsoft.Json;
    using OpenCvSharp;
    using Prism.Events;
    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base for bindable objects: subclasses keep a backing field and call UpdateProperty from each
    /// setter instead of raising the event themselves.
    /// </summary>
    public class BaseNotifible : INotifyPropertyChanged
    {
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters pass only the field
        /// and the new value.
        /// </summary>
        public void UpdateProperty<T>(ref T propertyValue, T newValue, [CallerMemberName] string propertyName = "")
        {
            // object.Equals treats two nulls as equal and compares boxed value types by value, so
            // setting the same value again raises no event.
            if (Equals(propertyValue, newValue))
            {
                return;
            }

            propertyValue = newValue;
            OnPropertyChanged(propertyName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null dereference.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public struct MoveLocation
    {
        public int Speed { get; set; }

        public int XPos { get; set; }

        public int YPos {  get; set; }  
        
        public MoveLocation(int x,int y,int speed) {
            Speed = speed;
            XPos = x;
            YPos = y;
        }
    }

    /// <summary>
    /// Planar position in decimal units with an optional height and angle; each setter raises
    /// PropertyChanged when its value changes.
    /// </summary>
    public class Location : BaseNotifible
    {
        private decimal x = 0;

        private decimal y = 0;

        private decimal z = 0;

        private decimal angle = 0;

        public decimal X
        {
            get
            {
                return this.x;
            }

            set
            {
                this.UpdateProperty<decimal>(ref this.x, value);
            }
        }

        public decimal Y
        {
            get
            {
                return this.y;
            }

            set
            {
                this.UpdateProperty<decimal>(ref this.y, value);
            }
        }

        public decimal Z
        {
            get
            {
                return this.z;
            }

            set
            {
                this.UpdateProperty<decimal>(ref this.z, value);
            }
        }

        public decimal Angle
        {
            get
            {
                return this.angle;
            }

            set
            {
                this.UpdateProperty<decimal>(ref this.angle, value);
            }
        }

        /// <summary>
        /// The fields already start at zero, so these assignments hit the Equals early return in
        /// UpdateProperty and raise no events.
        /// </summary>
        public Location()
        {
            this.X = 0;
            this.Y = 0;
            this.Z = 0;
            this.Angle = 0;
        }

        /// <summary>
        /// A call with exactly two arguments binds to this overload rather than the one with
        /// defaults, leaving Z and Angle at zero.
        /// </summary>
        public Location(decimal x1, decimal y1)
        {
            this.X = x1;
            this.Y = y1;
        }

        public Location(decimal x1, decimal y1, decimal angle1 = 0, decimal z = 0)
        {
            this.X = x1;
            this.Y = y1;
            this.Z = z;
            this.Angle = angle1;
        }

        /// <summary>
        /// Adds only X and Y; the result keeps the left operand's Angle and has Z reset to 0,
        /// whatever the operands held.
        /// </summary>
        public static Location operator +(Location loc1, Location loc2)
        {
            Location retLoc = new Location();
            retLoc.X = loc1.X + loc2.X;
            retLoc.Y = loc1.Y + loc2.Y;
            retLoc.Angle = loc1.Angle;
            return retLoc;
        }

        /// <summary>
        /// Negates loc2 by scaling it by -1, then adds it, so the result keeps loc1's Angle; for
        /// example (5,3) minus (2,1) gives (3,2).
        /// </summary>
        public static Location operator -(Location loc1, Location loc2)
        {
            return loc1 + (loc2 * -1);
        }

        /// <summary>
        /// Scales X and Y only; Angle is copied and Z drops to 0 because the result starts from the
        /// default constructor.
        /// </summary>
        public static Location operator *(Location loc1, decimal scale)
        {
            Location retLoc = new Location();
            retLoc.X = loc1.X * scale;
            retLoc.Y = loc1.Y * scale;
            retLoc.Angle = loc1.Angle;
            return retLoc;
        }

        /// <summary>
        /// Multiplies by the reciprocal, so a scale of 0 throws DivideByZeroException from the
        /// decimal division.
        /// </summary>
        public static Location operator /(Location loc1, decimal scale)
        {
            return loc1 * (1 / scale);
        }

        /// <summary>
        /// Unlike the operators, this keeps all four components; the arguments follow the
        /// constructor order x, y, angle, z.
        /// </summary>
        public Location Copy()
        {
            return new Location(this.X, this.Y, this.Angle, this.Z);
        }

        /// <summary>
        /// Writes into an existing instance so its subscribers get change notifications instead of
        /// having to rebind to a new object.
        /// </summary>
        public void CopyTo(Location loc)
        {
            loc.X = this.X;
            loc.Y = this.Y;
            loc.Z = this.Z;
            loc.Angle = this.Angle;
        }

        /// <summary>
        /// 线性坐标转换成非线性坐标。
        /// 进行平台倾斜后需要把建立在倾斜坐标系上物体位置按照转换到没有倾斜的坐标系
        /// </summary>
        /// <param name="Angle"></param>
        /// <returns></returns>
        public Location ToOblique(double Angle)
        {
            // The angle is in degrees; at 0 the tangent is 0, and dividing Y by it would fail, so
            // the case is rejected up front.
            if (Angle == 0)
            {
                throw new Exception("0度夹角");
            }

            // Computes X' = X − Y/tan(a) and Y' = Y/sin(a), each rounded to two places (decimal
            // Math.Round rounds halves to even). At 45° the point (10,5) becomes (5.00,7.07). The
            // result has Angle and Z of zero.
            return new Location(Math.Round(this.X - (this.Y / (decimal)Math.Tan((Angle * Math.PI) / 180)), 2), Math.Round(this.Y / (decimal)Math.Sin((Angle * Math.PI) / 180), 2));
        }

        public Location ToStandard(double Angle)
        {
            // Reverses ToOblique with X = X' + Y'·cos(a) and Y = Y'·sin(a). At 45°, (5,7.07) gives
            // 5 + 4.999 ≈ 10.00 and 4.999 ≈ 5.00, so (10,5) is recovered to two places. Unlike
            // ToOblique, an angle of 0 is accepted.
            return new Location(Math.Round(this.X + (this.Y * (decimal)Math.Cos((Angle * Math.PI) / 180)), 2), Math.Round(this.Y * (decimal)Math.Sin((Angle * Math.PI) / 180), 2));
        }

        public decimal Distance()
        {
            // Euclidean length from the origin, worked out through a double square root; for (3,4)
            // this gives 5.
            return (decimal)Math.Sqrt(decimal.ToDouble((this.X * this.X) + (this.Y * this.Y)));
        }

        public decimal Distance(Location loc2)
        {
            // Distance between the two points' X,Y positions; Z and Angle play no part because the
            // subtraction drops them.
            return (this - loc2).Distance();
        }

        public bool InArea(Location loc, decimal Offset)
        {
            // Tests a square box with inclusive edges, not a circle: (1,1) lies inside (0,0) with
            // Offset 1, although its true distance is about 1.41.
            return this.X <= loc.X + Offset && this.X >= loc.X - Offset && this.Y <= loc.Y + Offset && this.Y >= loc.Y - Offset;
        }

        /// <summary>
        /// 转换成字符串.
        /// </summary>
        /// <returns>字符串</returns>
        public override string ToString()
        {
            // Shows at most two decimals, with no trailing zeros, and leaves out Z and Angle.
            return string.Format("X:{0:0.##},Y:{1:0.##}", this.X, this.Y);
        }
    }

    /// <summary>
    /// Pairs an identifier with an on/off flag; both raise PropertyChanged when they change.
    /// </summary>
    public class CheckId : BaseNotifible
    {
        private bool enabled = false;

        private string id;

        public bool Enabled {
            get {
                return this.enabled;
            }

            set {
                this.UpdateProperty<bool>(ref this.enabled, value);
            }
        }

        public string Id {
            get {
                return this.id;
            }

            set {
                this.UpdateProperty<string>(ref this.id, value);
            }
        }

        public CheckId(bool e, string i)
        {
            this.Enabled = e;
            this.Id = i;
        }
    }

    /// <summary>
    /// Progress state for a long task: Complete counts finished steps out of Total, and Stop is a
    /// flag stored for whoever reads it.
    /// </summary>
    public class TaskInfo : BaseNotifible
    {
        private string message = null;

        private int completePercent = 0;

        private int complete = 0;

        /// <summary>
        /// Starts at 1 so that a percentage can be computed before Total is ever assigned.
        /// </summary>
        private int total = 1;

        private bool stop = false;

        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                this.UpdateProperty<string>(ref this.message, value);
            }
        }

        public bool Stop
        {
            get
            {
                return this.stop;
            }

            set
            {
                this.UpdateProperty<bool>(ref this.stop, value);
            }
        }

        public int CompletePercent
        {
            get
            {
                return this.completePercent;
            }

            // Private so that the percentage is only derived from Complete and Total.
            private set
            {
                this.UpdateProperty<int>(ref this.completePercent, value);
            }
        }

        public int Complete
        {
            get
            {
                return this.complete;
            }

            set
            {
                // Complete raises its own change event before CompletePercent is updated, so a
                // listener on Complete may still see the old percentage.
                this.UpdateProperty<int>(ref this.complete, value);
                if (this.Total != 0)
                {
                    // decimal.ToInt32 truncates toward zero: 1 of 3 gives 33.33 and then 33. The
                    // result is not clamped, so Complete above Total yields more than 100.
                    this.CompletePercent = decimal.ToInt32(value * 100m / this.Total);
                }
            }
        }

        public int Total
        {
            get
            {
                return this.total;
            }

            set
            {
                this.UpdateProperty<int>(ref this.total, value);
                // When Total is set to 0, CompletePercent keeps its previous value instead of
                // dividing by zero.
                if (value != 0)
                {
                    this.CompletePercent = decimal.ToInt32(this.Complete * 100m / value);
                }
            }
        }
    }

    /// <summary>
    /// Base for settings objects that persist their public properties as JSON text files.
    /// </summary>
    public class SaveAble
    {
        // 保存属性方法
        public void SaveTo(string filename)
        {
            // Serializes the runtime type of this, so a derived class's public properties are
            // written too; file and serialization exceptions reach the caller.
            File.WriteAllText(filename, JsonConvert.SerializeObject(this));
        }

        /// <summary>
        /// Returns a newly deserialized object and does not fill in the instance it is called on,
        /// so the caller has to keep the returned value.
        /// </summary>
        public T LoadFrom<T>(string filename)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(filename));
        }
    }

    /// <summary>
    /// To Send Bitmap to UI
    /// </summary>
    public static class Events
    {



        /// <summary>
        /// Carries an OpenCV image along with the object that produced it, for subscribers to
        /// DrawBitmat.
        /// </summary>
        public class ImageShowPayload
        {
            public object Sender { get; set; }
            public Mat Bitmap { get; set; }
            public ImageShowPayload(object o, Mat b)
            {
                this.Sender = o;
                this.Bitmap = b;
            }
        }

        /// <summary>
        /// Prism event types; publishers and subscribers reach the same instance through the event
        /// aggregator by these types.
        /// </summary>
        public static class prismEvent
        {
            public class DrawBitmat : PubSubEvent<ImageShowPayload> { }
            public class UnsubDrawEvent : PubSubEvent<object> { }
            public class UnsuballDrawEvent : PubSubEvent { }
        }

        public static class AlarmEvent
        {
            /// <summary>
            /// Error prompt signature; the optional callback receives a bool.
            /// </summary>
            public delegate void ShowErr(string msg, Action<bool> callback = null);
        }
        public static class DriverEvent
        {
            public delegate void AlarmUpdate(string DriverAddr, uint Code);

            public delegate void AxisMove(string DriverAddr, UInt16 Index, Enums.AxisMoveDirection direction);

            public delegate void AxisReset(string DriverAddr, UInt16 Index);

            public delegate void AxisSetZero(string DriverAddr, UInt16 Index);

            public delegate void AxisUpdate(string DriverAddr, UInt16 Index, int pos);

            public delegate void FeederDoUpdate(string DriverAddr, UInt16 Index, UInt16 status);

            public delegate void InputUpdate(string DriverAddr, uint value, uint value2, uint alarm);

            public delegate void OutputUpdate(string DriverAddr, UInt16 Index, UInt16 status);

            public delegate void PWMUpdate(string DriverAddr, UInt16 Index, UInt16 pwmVal);

            public delegate void PickOrPlace(string DriverAddr, UInt16 Index, decimal pos);

            public delegate void RecvData(string Name, byte[] data);

            public delegate void SendData(string Name, byte[] data);

            public delegate void SetCapPos(string DriverAddr, UInt16 Index);

            public delegate void XYMove(string DriverAddr, UInt16 Index, Enums.XYMoveDirection direction);

            public delegate void XYReset(string DriverAddr, UInt16 Index);

            public delegate void XYUpdate(string DriverAddr, UInt16 Index, int X, int Y);
        }

        public static class GigeEvent
        {
            /// <summary>
            /// Frame callback that passes the image as a raw pointer together with an index, height
            /// and width.
            /// </summary>
            public delegate void NewFrame(IntPtr mat, int idx, int h, int w);
        }

        public static class ImageDrawEvent
        {
            public delegate void DrawText(string text);

            public delegate void DrawVisionImage(int index, Mat mat);

            public delegate void ExitVisionProcess();

            public delegate void UpdateCamera();

            public delegate void UpdateImg(Mat s);

            public delegate void UpdateVisionPar();
        }

        public static class InputEvent
        {
            public delegate void InputStatusUpdate(bool status);
        }
        public static class LogEvent
        {
            public delegate void Debug(string msg, string msgtype);
            public delegate void Error(string msg, string msgtype);
            public delegate void Info(string msg, string msgtype);
            public delegate void Warning(string msg, string msgtype);
        }

        public static class MoveCheck
        {
            /// <summary>
            /// A synchronous check that returns a bool, unlike the void notification delegates
            /// above.
            /// </summary>
            public delegate bool CheckSafe();
        }
    }

    /// <summary>
    /// 此类为enum的汇集类
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// 轴移动方向
        /// </summary>
        public enum AxisMoveDirection : ushort
        {
            Stop = 0,   // 停止
            Forward = 1,// 顺时针 正向
            Reverse = 2,// 逆时针 反向
        }

        public enum CamHardType
        {
            GIGE,
            USB,
        }

        public enum ClassFeederEnum
        {
            StripFeeder,
            TrayFeeder,
        }

        public enum ClassStageEnum
        {
            Org,
            Blur,
            CalibrateCamera,
            Canny,
            ChessBoard,
            Diff,
            Dilate,
            DrawContours,
            Erode,
            FindContours,
            FitEllipse,
            FitRect,
            FitRectHV,
            GaussianBlur,
            MatchTPL,
            MedianBlur,
            ThresHold,
            SIFTMatcher,
        }

        /// <summary>
        /// 建议退出的异常情况
        /// </summary>
        public enum Exceptions
        {
            JobStop = 0,    // 终止
            Warning = 1,    // 警告
        }

        public enum FlyCapOrder
        {
            Left2Right,
            Right2Left
        }

        /// <summary>
        /// Message Type in out of Logger
        /// </summary>
        public enum MsgType
        {
            Error,
            Warning,
            Info,
            Debug,
        }

        public enum PlacementStatus
        {
            /// <summary>
            /// Statuses are listed in the order of a placement's path from planning at A through
            /// pick, alignment and placement at B, ending with rejection.
            /// </summary>
            None,       // init
            Planed,      // need pick at A
            Picked,      // after pick at A
            Aligned,     // after capture photo
            Placed,      // after put down on B
            NeedThrow,   // need drop out of B
            Throwed      // drop out of B, is rejected.
        }

        public enum RotationAngle
        {
            A0,
            A90,
            A180,
            A270,
            Fx,
            Fy,
        }

        public enum RunMode
        {
            Manual,
            Jog,
            Auto
        }

        /// <summary>
        /// 安全门触发动作
        /// </summary>
        public enum SafeDoorMode : ushort
        {

            /// <summary>
            /// 忽略
            /// </summary>
            Ignore = 0,

            /// <summary>
            /// 半速运行
            /// </summary>
            HalfSpeed = 1,

            /// <summary>
            /// 停止
            /// </summary>
            Stop = 2,
        }

        public enum Side
        {
            Top,
            Bottom
        }


        public enum TriggerMode
        {
            SoftTrigger,
            HardTrigger,
            Continous,
            None
        }

        /// <summary>
        /// Values 1 to 8 read the 3×3 direction grid left to right and top to bottom, skipping the
        /// centre, which is Stop (0).
        /// </summary>
        public enum XYMoveDirection : ushort
        {
            Stop = 0,    // 停止
            LeftUp = 1,  // 左上
            Up = 2,      // 上
            RightUp = 3, // 右上
            Left = 4,    // 左
            Right = 5,   // 右
            LeftDown = 6,// 左下
            Down = 7,    // 下
            RightDown = 8,// 右下
        }
    }
}
