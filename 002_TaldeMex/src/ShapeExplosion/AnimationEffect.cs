/*
 * Runs timed steps on PowerPoint shapes from a System.Timers.Timer. Start records the animation
 * type and its shape list, precomputes an out-and-back path for each fragment when the type is
 * Disperse, and then enables the timer. OnTimerElapsed plays one step per tick, and it shares
 * syncRoot with Start. Rotate deletes the listed shapes on one tick and stops on the next.
 * Disperse moves fragments along their paths until frames or time run out, then returns them to
 * their origins and stops.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace ShapeExplosion {
    class AnimationEffect {
        public enum AnimationType {
            Rotate, Disperse, ShowHigherLevel, Stop
        }
        /// <summary>
        /// Holds effects made by Create until Unregister removes them. The shared effect from
        /// GetInstance is never added here.
        /// </summary>
        private static List<AnimationEffect> effects = new List<AnimationEffect> ();

        public static AnimationEffect Create() {
            AnimationEffect m = new AnimationEffect ();
            effects.Add (m);
            return m;
        }

        private static AnimationEffect instance = null;
        public static AnimationEffect GetInstance() {
            if( instance == null ) {
                instance = new AnimationEffect ();
            }
            return instance;
        }
        public static void Unregister( AnimationEffect effect ) {
            if( effects.IndexOf( effect ) != -1 ) {
                effects.Remove( effect );
            }
        }
        private AnimationEffect.AnimationType animationType;
        private object animationData;
        private System.Timers.Timer timer;
        private readonly object syncRoot = new object ();
        public List<AnimationEffect.Fragment> Fragments;
        public double Duration = 0;
        public double Elapsed = 0;
        public int FrameIndex = 0;
        public float FrameInterval = 10;
        public float MaxDistance = 100;
        public int SpreadMode = 0;
        public class Fragment {
            public Shape TargetShape = null;
            public PointF Origin = new PointF ();
            public List<PointF> Path = new List<PointF> ();
        }

        public AnimationEffect() {
            // The timer starts disabled with a 3000 ms interval, and Start replaces that interval
            // before enabling it.
            timer = new System.Timers.Timer( 3000 );
            Fragments = new List<Fragment> ();

            timer.Elapsed += new ElapsedEventHandler( OnTimerElapsed );
            timer.AutoReset = true;
            timer.Enabled = false;
        }

        public void Start( AnimationEffect.AnimationType type, object data, double duration ) {
            lock( syncRoot ) {
            // For types other than Disperse, the first tick comes after duration milliseconds, so
            // Rotate deletes its shapes that long after Start.
            timer.Interval = duration;
            animationType = type;
            if( type == AnimationType.Disperse ) {
                // The frame count comes from FrameInterval: a duration of 1000 with a
                // FrameInterval of 10 gives 100 frames. Meanwhile the timer ticks every 10 ms.
                int i = Convert.ToInt32( duration / FrameInterval );
                timer.Interval = 10;
                List<Microsoft.Office.Interop.PowerPoint.Shape> stu = (List<Microsoft.Office.Interop.PowerPoint.Shape>)data;
                PointF center = new PointF( stu[ 0 ].Left + stu[ 0 ].Width / 2, stu[ 0 ].Top + stu[ 0 ].Height / 2 );
                System.Random rnd = new Random( new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode() );
                Fragments.Clear();
                // The first shape is only the centre, and each later shape becomes a fragment. For
                // example, five shapes give four fragments at 0, 90, 180 and 270 degrees.
                float angle = 360f / ( stu.Count - 1 );
                float f = (float)( MaxDistance * rnd.NextDouble() );
                for( int j = 0; j < stu.Count - 1; j++ ) {
                    Fragment info = new Fragment ();
                    Microsoft.Office.Interop.PowerPoint.Shape shp = stu[ j + 1 ];
                    info.TargetShape = shp;
                    float x = shp.Left + shp.Width / 2;
                    float y = shp.Top + shp.Height / 2;
                    info.Origin = new PointF( x, y );
                    PointF target = new PointF( x, y );
                    // SpreadMode 0 draws a separate random distance for each fragment, and any
                    // other value gives all of them the shared distance f.
                    float length = SpreadMode == 0 ? (float)( rnd.NextDouble() * MaxDistance ) : f;
                    Layout.GeometryHelper.ExtendPoint( center, ref target, length );
                    float ro = angle * j;
                    ro %= 360;
                    if( ro != 0 ) {
                        target = Layout.GeometryHelper.RotatePoint( center, target, ro );
                    }
                    float endX = target.X;
                    float endY = target.Y;
                    for( int k = 0; k < i; k++ ) {
                        // m climbs from 0 to i/2 and back down, and each step covers 1/(i/2) of
                        // the way to the target. With i = 4, the offsets are 0, half, full and
                        // half.
                        int m = k < i / 2 ? k : i - k;
                        float xOffset = ( endX - x ) / ( i / 2f );
                        float yOffset = ( endY - y ) / ( i / 2f );
                        // Inserting at the front reverses the order, so for i = 4 the path reads
                        // half, full, half, origin. The fragment goes out to the target and comes
                        // back, ending on Origin.
                        info.Path.Insert( 0, new PointF( xOffset * m + x, yOffset * m + y ) );
                    }
                    Fragments.Add( info );
                }
            }
            Elapsed = 0;
            FrameIndex = 0;
            Duration = duration;
            timer.Enabled = true;
            animationData = data;
            }
        }
        public void Stop() {
            timer.Enabled = false;
        }

        public void OnTimerElapsed( object sender, ElapsedEventArgs e ) {
            // A tick that cannot take the lock at once, because Start or an earlier tick holds it,
            // is dropped rather than queued.
            if( !System.Threading.Monitor.TryEnter( syncRoot ) ) {
                return;
            }
            try {
            switch( animationType ) {
                case AnimationEffect.AnimationType.Rotate: {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shapeRemove = (List<Microsoft.Office.Interop.PowerPoint.Shape>)animationData;
                        if( shapeRemove != null && shapeRemove.Count > 0 ) {
                            // Deletes every listed shape, and the empty catch skips any shape that
                            // throws on access. After the list is cleared and the data nulled, the
                            // next tick finds nothing and stops the timer.
                            foreach( Microsoft.Office.Interop.PowerPoint.Shape p in shapeRemove ) {
                                try {
                                    string s = p.Name;
                                    p.Delete();
                                } catch {
                                }
                            }
                            shapeRemove.Clear();
                            animationData = null;
                        } else {
                            Stop();
                        }
                    }
                    break;
                case AnimationEffect.AnimationType.Disperse: {
                        int i = Convert.ToInt32( Duration / FrameInterval );
                        // Frames play while any remain and Elapsed, which grows by 10 per tick,
                        // has not passed Duration. Each tick moves every fragment's centre to its
                        // path point for the current frame.
                        if( Fragments != null && Fragments.Count > 0 && FrameIndex < i && Elapsed <= Duration ) {
                            try {
                                foreach( Fragment o in Fragments ) {
                                    try {
                                        string s = o.TargetShape.Name;
                                        ShapeArrangement.ShapeArranger.GetInstance().MoveShapeCenterTo( o.TargetShape, o.Path[ FrameIndex ] );
                                    } catch {
                                    }
                                }
                            } catch {
                            }
                            FrameIndex++;
                            Elapsed += 10;
                        } else {
                            // On the finishing tick, every fragment goes back to its Origin before
                            // the list is cleared and the timer is stopped.
                            if( Fragments != null && Fragments.Count > 0 ) {
                                try {
                                    foreach( Fragment o in Fragments ) {
                                        try {
                                            string s = o.TargetShape.Name;
                                            ShapeArrangement.ShapeArranger.GetInstance().MoveShapeCenterTo( o.TargetShape, o.Origin );
                                        } catch {
                                        }
                                    }
                                } catch {
                                }
                            }
                            Fragments.Clear();
                            Stop();
                        }
                    }
                    break;
            }
            } finally {
                // The lock is released in finally, so an exception inside a step cannot leave
                // later ticks or Start locked out.
                System.Threading.Monitor.Exit( syncRoot );
            }
        }
    }
}
