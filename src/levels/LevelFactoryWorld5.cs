/*
 * Builds the eight levels of this world as fixed data: createLevels calls createLevel1 through
 * createLevel8 in order and returns them as one array. Each level method fills a new LevelBoards
 * through a run of LevelBoardsBuilder calls: addBoards with Vector2D lists, addBoardsInCircle or
 * addBoardsInElipse with a template Board from makeBoard, and roundBoards after some lists. It
 * then wraps the boards and a three-value time array in a Level. Call order matters, because
 * several methods read lb.getLastBoard().v2 or lb.getNumBoards() between calls and build later
 * entries from those values. No state is shared between levels.
 */
using System;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BikeraceWP.levels;
using BikeraceWP.common;
using BikeraceWP.bikerace;

namespace BikeraceWP.levels
{
    /// <summary>
    /// Has only static methods and no fields, so every call to createLevels builds each level again
    /// from scratch.
    /// </summary>
    class LevelFactoryWorld5
    {
		/// <summary>
		/// Index i of the result holds createLevel(i+1). The explicit length 8 must equal the
		/// number of initializer entries or the code does not compile, so adding a level means
		/// changing both.
		/// </summary>
		public static Level[] createLevels()
		{
			return new Level[8] {
				createLevel1(),
				createLevel2(),
				createLevel3(),
				createLevel4(),
				createLevel5(),
				createLevel6(),
				createLevel7(),
				createLevel8()
			};
		}
		
		
		/// <summary>
		/// Builds a start list, an arc pair, a stack of eight arcs of rising size, the same arc
		/// pair again and a rounded run before the closing list.
		/// </summary>
		private static Level createLevel1()
		{
			// Each level's three times fall from first to last (27, 22, 19.1 here), as they do in
			// all eight methods.
			float[] time = new float[3]{27, 22, 19.1f};
			LevelBoards lb=new LevelBoards();
			Vector2D[] v1={
			    new Vector2D(-0.5f, -0),
			    new Vector2D( 1.5f,  0),
				new Vector2D( 4f,  2)
			};
			LevelBoardsBuilder.addBoards(lb, v1);
			// Runs straight after v1, and its count 2 equals the number of v1 entries after the
			// first, (-0.5, 0).
			LevelBoardsBuilder.roundBoards(lb, 2, 0.6f, (float)Math.PI/18);
			Vector2D[] v2={
			    new Vector2D( 1.5f,  0.2f),
			    new Vector2D( 0, 0.3f)
			};
			LevelBoardsBuilder.addBoards(lb, v2);
			
			// This arc pair, (0,0)-(1,1) then (0,0)-(-1,1), appears again near the end with b8,
			// and the second call there is identical.
			Board b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 2, (float)(Math.PI/2));
			
			b1=LevelBoardsBuilder.makeBoard(0, 0, -1, 1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 0.5f, (float)(Math.PI - Math.PI/4));
					    
			// v3 is declared here but first added inside the arc stack below, where it is added
			// four times.
			Vector2D[] v3={
			    new Vector2D( 0, 0),
			    new Vector2D( 1,  0)
			};
		    // v5 is added here and again after the repeated arc pair.
		    Vector2D[] v5={
			    new Vector2D( 0, 0),
			    new Vector2D( 0,  -0.5f)
			};
			LevelBoardsBuilder.addBoards(lb, v5);
			
			b1=LevelBoardsBuilder.makeBoard(-0.1f, -7, -0.1f, -8);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1f, (float)(3*Math.PI / 2));

			// b3 and b1 both run from x=-1 to x=-2, with b1 raised by 0.1. b2 runs the other way,
			// from x=0 to x=1.
			Board b2=LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
			b1=LevelBoardsBuilder.makeBoard(-1, 0.1f, -2, 0.1f);
			Board b3=LevelBoardsBuilder.makeBoard(-1, 0, -2, 0);
			// Eight arcs whose third argument rises by 0.4 per call: b3 at 1.3, then b2 at 1.7,
			// 2.5, 3.3, 4.1 and b1 at 2.1, 2.9, 3.7. v3 follows the b3 arc and each b1 arc, and
			// every arc uses angle π except the last, which uses π/4.
			LevelBoardsBuilder.addBoardsInCircle(lb, 20, b3, 1.3f, (float)(Math.PI));
			LevelBoardsBuilder.addBoards(lb, v3);
			LevelBoardsBuilder.addBoardsInCircle(lb, 20, b2, 1.7f, (float)(Math.PI));
			LevelBoardsBuilder.addBoardsInCircle(lb, 20, b1, 2.1f, (float)(Math.PI));
			LevelBoardsBuilder.addBoards(lb, v3);
			LevelBoardsBuilder.addBoardsInCircle(lb, 20, b2, 2.5f, (float)(Math.PI));
			LevelBoardsBuilder.addBoardsInCircle(lb, 20, b1, 2.9f, (float)(Math.PI));
			LevelBoardsBuilder.addBoards(lb, v3);
			LevelBoardsBuilder.addBoardsInCircle(lb, 20, b2, 3.3f, (float)(Math.PI));
			LevelBoardsBuilder.addBoardsInCircle(lb, 20, b1, 3.7f, (float)(Math.PI));
			LevelBoardsBuilder.addBoards(lb, v3);
			LevelBoardsBuilder.addBoardsInCircle(lb, 20, b2, 4.1f, (float)(Math.PI/4));
			
			Vector2D[] v6={
			       new Vector2D( 0, 0),
			       new Vector2D( 2, 2)
			};
			LevelBoardsBuilder.addBoards(lb, v6);
			// b8 is the earlier (0,0)-(1,1) template moved by (1.5, 0.5), with the same count 15,
			// value 2 and angle π/2.
			Board b8=LevelBoardsBuilder.makeBoard(1.5f, 0.5f, 2.5f, 1.5f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b8, 2, (float)(Math.PI/2));
			b8=LevelBoardsBuilder.makeBoard(0, 0, -1, 1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b8, 0.5f, (float)(Math.PI - Math.PI/4));
			LevelBoardsBuilder.addBoards(lb, v5);
		  
		  Vector2D[] v7={
			    new Vector2D( -2, -5),
			    new Vector2D( 4, 0),
				new Vector2D( 1, 1),
				new Vector2D( 1, -1)
		  };
		  LevelBoardsBuilder.addBoards(lb, v7);
		  // Count 3 equals the v7 entries after its first, (-2, -5).
		  LevelBoardsBuilder.roundBoards(lb, 3, 0.6f, (float)Math.PI/18);
		  
		  Vector2D[] v8={
				new Vector2D( 1f,  0.5f),
				new Vector2D( 2,  0),
				new Vector2D( 10,  0)
		  };
		  // Every level here ends with an addBoards list whose last entry is (10, 0).
		  LevelBoardsBuilder.addBoards(lb, v8);
		  
		  return new Level(lb, time);
		}
		
		
		/// <summary>
		/// Builds a start list, four arcs, a flat section, a rounded rise-and-fall in v3, a tilted
		/// arc and the closing lists.
		/// </summary>
		private static Level createLevel2()
		{
			float[] time = new float[3]{20, 15, 12.7f};
			LevelBoards lb=new LevelBoards();
			Vector2D[] v1={
			    new Vector2D(-0.5f, -0),
			    new Vector2D(  2,   0)
			};
			LevelBoardsBuilder.addBoards(lb, v1);
			
			Board b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
			// The angle is π/2 - π/100, so slightly under a quarter turn.
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 1.5f, (float)(Math.PI/2 - Math.PI/100));
			b1=LevelBoardsBuilder.makeBoard(0, 0, 0, 1);
			// This is the only arc in this method given a negative third argument and a negative
			// angle.
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, -0.05f, -(float)(Math.PI));
			
			b1=LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 1.5f, (float)(Math.PI/4));
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, -1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 3f, (float)(6*Math.PI/10));
		      
			// v2 and v4 share the entries (5,0) and (0,2.65) and differ only in their last x, 3.5
			// against 2.
			Vector2D[] v2={
			    new Vector2D( 5,  0),
				new Vector2D( 0, 2.65f),
				new Vector2D( 3.5f,  0)
			};
			LevelBoardsBuilder.addBoards(lb, v2);
						
		    // The v3 entries sum to (8, 0): y goes +4, -1.5, +1.5, -4.
		    Vector2D[] v3={
			    new Vector2D( 0, 0),
			    new Vector2D( 1,  0),
				new Vector2D( 2, 4),
				new Vector2D( 1.5f, -1.5f),
				new Vector2D( 1.5f, 1.5f),
				new Vector2D( 2, -4)
		    };
		    LevelBoardsBuilder.addBoards(lb, v3);
		    // Count 5 equals the v3 entries after its leading (0,0). The next pass then runs over
		    // a count of 2 with both values negated.
		    LevelBoardsBuilder.roundBoards(lb, 5, 1f, (float)Math.PI/21);
	        LevelBoardsBuilder.roundBoards(lb, 2, -0.5f, -(float)Math.PI/21);
			
			// The template (0,0)-(3,-4) has length 5.
			b1=LevelBoardsBuilder.makeBoard(0, 0, 3, -4);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 1.5f, (float)(Math.PI*4/10 + Math.PI/4));

			Vector2D[] v4={
			    new Vector2D( 5,  0),
				new Vector2D( 0, 2.65f),
				new Vector2D( 2,  0)
			};
			LevelBoardsBuilder.addBoards(lb, v4);			

		    Vector2D[] v5={
			    new Vector2D( 0, 0),
			    new Vector2D( 10,  0)
		    };
		    LevelBoardsBuilder.addBoards(lb, v5);
			  
			return new Level(lb, time);
		}
		
		/// <summary>
		/// Builds one figure three times at rising sizes: an ellipse, a list, a circle, a list,
		/// then an ellipse built from the saved anchor v. The first ellipse value goes 0.7, 1, 1.7,
		/// the circle value 0.6, 0.9, 1.3, and the anchored ellipse 3, 4.5, 6. Zigzag sections and
		/// a rounded run sit between the repeats.
		/// </summary>
		private static Level createLevel3()
		{
			float[] time = new float[3]{28, 23, 20.4f};
			LevelBoards lb=new LevelBoards();
			Vector2D[] v1={
			    new Vector2D(-0.5f, -0),
			    new Vector2D( 4,  0)
			};
			LevelBoardsBuilder.addBoards(lb, v1);
			
			Board b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
			LevelBoardsBuilder.addBoardsInElipse(lb, 25, b1, 0.7f, (float)(Math.PI*0.651), 1.5f);
			
			// v holds the end of the newest board after the first ellipse. It is the anchor that d
			// is measured from after the next circle.
			Vector2D v=new Vector2D(lb.getLastBoard().v2);		
			
			Vector2D[] v2={
			    new Vector2D( -0.3f, 1f),
			    new Vector2D( -0.5f, 0.5f)
			};
			LevelBoardsBuilder.addBoards(lb, v2);			

			b1=LevelBoardsBuilder.makeBoard(0, 0, -0.3f, 0.3f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 0.6f, (float)(Math.PI/2 + (7*Math.PI/10)));
		    
			Vector2D[] v3={
			    new Vector2D( 0, 0),
			    new Vector2D( 0.4f, -0.15f)
			};
			LevelBoardsBuilder.addBoards(lb, v3);
						
			// d = v minus the current end, the offset from the newest board back to the anchor. b1
			// is built at d, heading (1, -0.3), so this ellipse's template depends on the saved
			// anchor and not only on where v3 ended.
			Vector2D d=new Vector2D(v.sub(lb.getLastBoard().v2));
			b1=LevelBoardsBuilder.makeBoard(d.x, d.y, d.x+1, d.y-0.3f);
			LevelBoardsBuilder.addBoardsInElipse(lb, 25, b1, 3, (float)(Math.PI/5), 0.8f);
			
			// Re-anchors v at the end of this ellipse for the next d.
			v.set(lb.getLastBoard().v2);		

			Vector2D[] v4={
			    new Vector2D( 1f, 0.2f),
			    new Vector2D( 0.5f, 0.25f)
			};
			LevelBoardsBuilder.addBoards(lb, v4);			
			
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 0.5f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 0.6f, (float)(Math.PI/2 + (7*Math.PI/10)));
	  
			Vector2D[] v5={
			    new Vector2D( 0, 0),
			    new Vector2D( -0.2f, -0.3f)
			};
			LevelBoardsBuilder.addBoards(lb, v5);

			// Reuses the same d object through set, with the same anchor rule as before, but b1
			// heads (-0.1, -0.2).
			d.set(v.sub(lb.getLastBoard().v2));
			b1=LevelBoardsBuilder.makeBoard(d.x, d.y, d.x-0.1f, d.y-0.2f);
			LevelBoardsBuilder.addBoardsInElipse(lb, 25, b1, 0.7f, (float)(Math.PI*0.65), 1.5f);
		  
			Vector2D[] v7={
			    new Vector2D( 0, 0),
			    new Vector2D( 0.1f, 0),
				new Vector2D( 1, 0)
		    };
		    LevelBoardsBuilder.addBoards(lb, v7);
			
			// Eight 0.3-wide steps alternating +0.15 and -0.15 in y, so they sum to (2.4, 0).
			Vector2D[] v8={
			    new Vector2D( 0, 0),
			    new Vector2D( 0.3f, 0.15f),
				new Vector2D( 0.3f, -0.15f),
				new Vector2D( 0.3f, 0.15f),
				new Vector2D( 0.3f, -0.15f),
				new Vector2D( 0.3f, 0.15f),
				new Vector2D( 0.3f, -0.15f),
				new Vector2D( 0.3f, 0.15f),
				new Vector2D( 0.3f, -0.15f)
		    };
		    LevelBoardsBuilder.addBoards(lb, v8);
	        // Count 8 equals the eight steps after the leading (0,0).
	        LevelBoardsBuilder.roundBoards(lb, 8, 0.2f, (float)Math.PI/30);
		  
  		    Vector2D[] v10={
			    new Vector2D( 0, 0),
			    new Vector2D( 2, 0),
				new Vector2D( 1, 0)
		    };
		    LevelBoardsBuilder.addBoards(lb, v10);
		  
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
			// The second repeat of the figure begins here, with each size raised over the first.
			LevelBoardsBuilder.addBoardsInElipse(lb, 25, b1, 1, (float)(Math.PI*0.65), 1.5f);
			
			v.set(lb.getLastBoard().v2);		

			
			// This list is the scaled counterpart of v2: (-0.3,1) becomes (-0.35,1.6) and
			// (-0.5,0.5) becomes (-0.75,0.75).
			Vector2D[] v11={
			    new Vector2D( -0.35f, 1.6f),
			    new Vector2D( -0.75f, 0.75f)
			};
			LevelBoardsBuilder.addBoards(lb, v11);			

			b1=LevelBoardsBuilder.makeBoard(0, 0, -0.3f, 0.3f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 0.9f, (float)(Math.PI/2 + (7*Math.PI/10)));
		    
			Vector2D[] v12={
			    new Vector2D( 0, 0),
			    new Vector2D( 0.6f, -0.225f)
			};
			LevelBoardsBuilder.addBoards(lb, v12);
						
			d.set(v.sub(lb.getLastBoard().v2));
			b1=LevelBoardsBuilder.makeBoard(d.x, d.y, d.x+1, d.y-0.3f);
			LevelBoardsBuilder.addBoardsInElipse(lb, 25, b1, 4.5f, (float)(Math.PI/5), 0.8f);
			
			v.set(lb.getLastBoard().v2);		

			Vector2D[] v14={
			    new Vector2D( 1.5f, 0.3f),
			    new Vector2D( 0.75f, 0.375f)
			};
			LevelBoardsBuilder.addBoards(lb, v14);			
			
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 0.5f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 0.9f, (float)(Math.PI/2 + (7*Math.PI/10)));
	  
			Vector2D[] v15={
			    new Vector2D( 0, 0),
			    new Vector2D( -0.3f, -0.4f)
			};
			LevelBoardsBuilder.addBoards(lb, v15);

			d.set(v.sub(lb.getLastBoard().v2));
			b1=LevelBoardsBuilder.makeBoard(d.x, d.y, d.x-0.1f, d.y-0.2f);
			LevelBoardsBuilder.addBoardsInElipse(lb, 25, b1, 1f, (float)(Math.PI*0.65), 1.5f);
		  
			Vector2D[] v18={
			    new Vector2D( 0, 0),
			    new Vector2D( 4, 0),
				new Vector2D( 1, 2)
		    };
		    LevelBoardsBuilder.addBoards(lb, v18);
	        LevelBoardsBuilder.roundBoards(lb, 2, 0.7f, (float)Math.PI/21);
            // Taken after the v18 rounding and before v19 is added, so the later subtraction
            // counts only boards from v19 on.
            int numBoardsBeforeV19=lb.getNumBoards();

			// The entries sum to (5.5, 1): (2.5, 1) plus ten 0.3 steps whose ±0.2 values cancel.
			Vector2D[] v19={
			    new Vector2D( 2.5f, 1f),
			    new Vector2D( 0.3f, 0.2f),
				new Vector2D( 0.3f, -0.2f),
				new Vector2D( 0.3f, 0.2f),
				new Vector2D( 0.3f, -0.2f),
				new Vector2D( 0.3f, 0.2f),
				new Vector2D( 0.3f, -0.2f),
				new Vector2D( 0.3f, 0.2f),
				new Vector2D( 0.3f, -0.2f),
				new Vector2D( 0.3f, 0.2f),
				new Vector2D( 0.3f, -0.2f)
		    };
		    LevelBoardsBuilder.addBoards(lb, v19);
	        // Count 10 equals the alternating entries after (2.5, 1).
	        LevelBoardsBuilder.roundBoards(lb, 10, 0.2f, (float)Math.PI/30);
	        // lb.getNumBoards() - numBoardsBeforeV19 is the number of boards added since line
	        // 311, so this pass covers every board from v19 onward. With two or more boards per
	        // vector list this count grows when v19 changes, while the pass at line 327 stays
	        // fixed at 10.
	        LevelBoardsBuilder.roundBoards(lb, lb.getNumBoards()-numBoardsBeforeV19, -0.2f, -(float)Math.PI/30);
		  
  		    Vector2D[] v20={
			    new Vector2D( 0, 0),
			    new Vector2D( 3, -2),
				new Vector2D( 3, 0)
		    };
		    LevelBoardsBuilder.addBoards(lb, v20);
	        // Count 2 equals the v20 entries after its leading (0,0).
	        LevelBoardsBuilder.roundBoards(lb, 2, 1f, (float)Math.PI/30);
		  
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
			// The third and largest repeat of the figure begins here.
			LevelBoardsBuilder.addBoardsInElipse(lb, 25, b1, 1.7f, (float)(Math.PI*0.65), 1.4f);
			
			v.set(lb.getLastBoard().v2);		

			
			Vector2D[] v21={
			    new Vector2D( -0.5f, 2.5f),
			    new Vector2D( -0.8f, 0.8f)
			};
			LevelBoardsBuilder.addBoards(lb, v21);			

			b1=LevelBoardsBuilder.makeBoard(0, 0, -0.3f, 0.3f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 1.3f, (float)(Math.PI/2 + (7*Math.PI/10)));
		    
			Vector2D[] v22={
			    new Vector2D( 0, 0),
			    new Vector2D( 0.8f, -0.3f)
			};
			LevelBoardsBuilder.addBoards(lb, v22);
						
			d.set(v.sub(lb.getLastBoard().v2));
			b1=LevelBoardsBuilder.makeBoard(d.x, d.y, d.x+1, d.y-0.3f);
			// The anchored ellipse value 6 is the largest of the three repeats.
			LevelBoardsBuilder.addBoardsInElipse(lb, 25, b1, 6, (float)(Math.PI/5), 0.8f);
			
			v.set(lb.getLastBoard().v2);		

			Vector2D[] v23={
			    new Vector2D( 2f, 0.2f),
			    new Vector2D( 1f, 0.5f)
			};
			LevelBoardsBuilder.addBoards(lb, v23);			
			
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 0.7f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 15, b1, 1.3f, (float)(Math.PI/2 + (7*Math.PI/10)));
	  
			Vector2D[] v25={
			    new Vector2D( 0, 0),
			    new Vector2D( -0.35f, -0.6f)
			};
			LevelBoardsBuilder.addBoards(lb, v25);

			d.set(v.sub(lb.getLastBoard().v2));
			b1=LevelBoardsBuilder.makeBoard(d.x, d.y, d.x-0.1f, d.y-0.2f);
			LevelBoardsBuilder.addBoardsInElipse(lb, 25, b1, 1.7f, (float)(Math.PI*0.65), 1.4f);
		  
			// Closing list.
			Vector2D[] v28={
			    new Vector2D( 0, 0),
			    new Vector2D( 5, 0),
				new Vector2D( 10, 0)
		    };
		    LevelBoardsBuilder.addBoards(lb, v28);
		  
		    return new Level(lb, time);
		}
		/// <summary>
		/// Builds a start list, two off-origin arcs, a stepped section, three arcs, a run
		/// re-anchored to a saved point, a final arc and the closing lists.
		/// </summary>
		private static Level createLevel4()
		{
			float[] time = new float[3]{20, 15, 12.9f};
			LevelBoards lb=new LevelBoards();
			Vector2D[] v1={
			    new Vector2D(-0.5f, -0),
			    new Vector2D( 1.5f,  0)
			};
			LevelBoardsBuilder.addBoards(lb, v1);
			// Unlike most templates here, both b1 boards start away from the origin. The first arc
			// takes a negative value and angle, -2 and -π/3.
			Board b1=LevelBoardsBuilder.makeBoard(1.2f, -0.4f, 2.95f,  0.6f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, -2f, -(float)Math.PI/3);			
			b1=LevelBoardsBuilder.makeBoard(1.2f, -0.5f, 2.2f,  -1.5f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 2f, 6*(float)Math.PI/10);
			
			Vector2D[] v2={
			    new Vector2D( 5,  0),
			    new Vector2D( 0,  1),
				new Vector2D( 2,  0),
				new Vector2D( 1.5f,  -3)
			};
			LevelBoardsBuilder.addBoards(lb, v2);
			// Keeps the end of the newest board after v2 as anchor v for d.
			Vector2D v=new Vector2D(lb.getLastBoard().v2);
			b1=LevelBoardsBuilder.makeBoard(0, 0, -3, -1.5f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 2f, (float)(11*Math.PI/10));
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, -2);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 2, (float)Math.PI/2);
			b1=LevelBoardsBuilder.makeBoard(0, 0, 2, 1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1.5f, (float)Math.PI/2);
			
			// d is the offset from the end of the third arc back to v. v3's first entry is d
			// shifted by (0.4, -0.8), so this run depends on that anchor.
			Vector2D d=new Vector2D(v.sub(lb.getLastBoard().v2));
			Vector2D[] v3={
					new Vector2D(d.x+0.4f, d.y-0.8f),
					new Vector2D(1.4f, -2)
			}; 
			LevelBoardsBuilder.addBoards(lb, v3);
			
			// The template runs from (3.3, 2) to (2.3, 4.5), up and slightly back.
			b1=LevelBoardsBuilder.makeBoard(3.3f,  2, 2.3f, 4.5f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 2.5f, (float)(11*Math.PI/20));
			
			Vector2D[] v4={
			    new Vector2D( 7,  -2),
			    new Vector2D( 1.5f,  1)
			};
			LevelBoardsBuilder.addBoards(lb, v4);
								
			// Added right after v4 with no call in between.
			Vector2D[] v17={
			    new Vector2D( 2,  0),
			    new Vector2D( 2,  0),
				new Vector2D( 10,  0)
			};
			LevelBoardsBuilder.addBoards(lb, v17);
			return new Level(lb, time);
		}
		
		/// <summary>
		/// Builds start lists, a pair of three-quarter-turn arcs with lists, two arcs with negative
		/// values, and rounded runs before the closing list.
		/// </summary>
		private static Level createLevel5()
		{
			float[] time = new float[3]{28, 18, 13};
			LevelBoards lb = new LevelBoards();
			Vector2D[] v1={
			    new Vector2D(-0.5f, -0),
			    new Vector2D( 3,  0)
			};
			LevelBoardsBuilder.addBoards(lb, v1);
			// Added right after v1 with no call between, both entries flat.
			Vector2D[] v2={
			    new Vector2D(0.8f, -0),
			    new Vector2D(0.5f,  0)			};
			LevelBoardsBuilder.addBoards(lb, v2);
			
			Board b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
			// The angle is π + π/2, three quarters of a turn. The second arc after v4 repeats it.
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1.5f, (float)(Math.PI + Math.PI/2));
		    Vector2D[] v3={
			    new Vector2D( 0, 0),
			    new Vector2D( 0,  -1)			};
			LevelBoardsBuilder.addBoards(lb, v3);
	  
			// Follows v3 directly; its entries are pure y steps of -1.6 and -0.5.
			Vector2D[] v4={
			    new Vector2D(0f, -1.6f),
			    new Vector2D(0,  -0.5f)			};
			LevelBoardsBuilder.addBoards(lb, v4);

			b1=LevelBoardsBuilder.makeBoard(0, 0, 0, -1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1.5f, (float)(Math.PI + Math.PI/2));
		
			b1=LevelBoardsBuilder.makeBoard(-2.5f,  0,  -1, 0);
			// Negative value -1.8 with angle π. The two arcs after v5 use -2 with π as well.
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, -1.8f, (float)(Math.PI));
		    
		    Vector2D[] v5={
			    new Vector2D( 0, 0),
			    new Vector2D( 4,  0),
				new Vector2D( 1,  1)
			};
			LevelBoardsBuilder.addBoards(lb, v5);
		    // Count 2 equals the v5 entries after (0,0).
		    LevelBoardsBuilder.roundBoards(lb, 2, 1.3f, (float)Math.PI/21);
			  			
			b1=LevelBoardsBuilder.makeBoard(7,  0.5f,  1, 0);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, -2, (float)Math.PI);
		
			b1=LevelBoardsBuilder.makeBoard(-4, -4 ,  -1, 0);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, -2, (float)Math.PI);
		    
		    Vector2D[] v6={
			    new Vector2D( 3.5f, 0),
			    new Vector2D( 2,  0),
				new Vector2D( 0.5f,  0.5f)
			};
			LevelBoardsBuilder.addBoards(lb, v6);
		    // Count 2 equals the v6 entries after (3.5, 0).
		    LevelBoardsBuilder.roundBoards(lb, 2, 0.5f, (float)Math.PI/21);
	  
		    Vector2D[] v7={
			    new Vector2D( 1, -0.5f),
			    new Vector2D( 3,  0),
				new Vector2D( 10,  0)
			};
			LevelBoardsBuilder.addBoards(lb, v7);
			return new Level(lb, time);
		}
		
		/// <summary>
		/// Saves three points as boards are added (tmp, tmp2, tmp3), then places two arcs and the
		/// closing list from offsets to those points. d is recomputed from the newest board end
		/// before each use.
		/// </summary>
		private static Level createLevel6()
		{
			float[] time = new float[3]{20, 12.5f, 10};
			LevelBoards lb=new LevelBoards();
			Vector2D[] v1={
			    new Vector2D( 0, 0),
			    new Vector2D( 10,  0),
				new Vector2D( 0.25f, 0.2f) 
			};
			LevelBoardsBuilder.addBoards(lb, v1);
			// The count is the full board total at this point, so the pass covers everything v1
			// added.
			LevelBoardsBuilder.roundBoards(lb, lb.getNumBoards(), 0.4f, (float)Math.PI/30);
			// tmp is the first anchor, taken after the v1 rounding. The first late arc is placed
			// from it.
			Vector2D tmp=new Vector2D(lb.getLastBoard().v2);
			
			Vector2D[] v2={
			    new Vector2D(0,0),
			    new Vector2D(0.2f,-0.2f),
				new Vector2D(1.2f, 0),
				new Vector2D( 6, 0),
				new Vector2D( 0.25f, 0.2f) 
			};
			LevelBoardsBuilder.addBoards(lb, v2);
			LevelBoardsBuilder.roundBoards(lb, 2, 0.59f, (float)Math.PI/30);
			
			// tmp2 is the second anchor, taken after the v2 rounding.
			Vector2D tmp2=new Vector2D(lb.getLastBoard().v2);
			Vector2D[] v3={
			    new Vector2D(0,0),
			    new Vector2D(0.2f,-0.2f),
				new Vector2D(1.2f, 0) 
			};
			LevelBoardsBuilder.addBoards(lb, v3);
			LevelBoardsBuilder.roundBoards(lb, 2, 0.4f, (float)Math.PI/20);
			
			Board b1=LevelBoardsBuilder.makeBoard(0,  0,  1, 0);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 2, (float)(11*Math.PI/20)); 
			
			Vector2D[] v4={
			    new Vector2D(0, 0),
			    new Vector2D(0.1f,  0),
				new Vector2D(1.9f,  0)
			};
			LevelBoardsBuilder.addBoards(lb, v4);
		  
			// tmp3 is the third anchor, taken after v4. The closing list starts from it.
			Vector2D tmp3=new Vector2D(lb.getLastBoard().v2);
			Vector2D d=new Vector2D(tmp.sub(lb.getLastBoard().v2));
			// The template runs from d+(2.2,1) to d+(3.2,2).
			b1=LevelBoardsBuilder.makeBoard(d.x+2.2f, d.y+1,  d.x+3.2f, d.y+2);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1.8f, (float)(31*Math.PI/20));
		
		    // The same offsets and arc values as the arc before, but measured from tmp2. d is
		    // taken against the end left by that arc.
		    d.set(tmp2.sub(lb.getLastBoard().v2));
			b1=LevelBoardsBuilder.makeBoard(d.x+2.2f, d.y+1,  d.x+3.2f, d.y+2);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1.8f, (float)(31*Math.PI/20));
	        
			d.set(tmp3.sub(lb.getLastBoard().v2));
		    // The first entry is the offset back to tmp3, so the closing list depends on that
		    // anchor.
		    Vector2D[] v5={
			    new Vector2D(d.x,  d.y),
			    new Vector2D(2, 0),
				new Vector2D(10, 0),
			};
			LevelBoardsBuilder.addBoards(lb, v5);
			return new Level(lb, time);
		}
		
		/// <summary>
		/// Builds a large rounded start, a vertical arc, a run placed from a saved point, an arc,
		/// vertical steps and the closing list.
		/// </summary>
		private static Level createLevel7()
		{
			float[] time = new float[3]{45, 32, 23};
			LevelBoards lb=new LevelBoards();
			Vector2D[] v1={
			    new Vector2D(-0.5f, 0),
			    new Vector2D( 3, 0 ),
				new Vector2D( 0, -5.2f),
				new Vector2D( 10.5f, 0),
				new Vector2D( 0, 6)
			};
			LevelBoardsBuilder.addBoards(lb, v1);
			// Value 4.8 with angle π/63, a much larger value and smaller angle than the other
			// roundBoards calls in this file. Count 3 covers the last three v1 entries.
			LevelBoardsBuilder.roundBoards(lb, 3, 4.8f, (float)Math.PI/63);
			// tmp is taken after the rounding, before the vertical arc.
			Vector2D tmp=new Vector2D(lb.getLastBoard().v2);
			// A vertical template, (0,7) to (0,12).
			Board b1=LevelBoardsBuilder.makeBoard(0, 7, 0, 12);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1f, (float)(31*Math.PI/20));
			Vector2D d=new Vector2D(tmp.sub(lb.getLastBoard().v2));
			// The first entry is the offset back to tmp lifted by 6 in y.
			Vector2D[] v2={
			    new Vector2D(d.x,  d.y+6),
			    new Vector2D(2, 0),
				new Vector2D( 2, -1)
			};
			LevelBoardsBuilder.addBoards(lb, v2);
		  
			b1=LevelBoardsBuilder.makeBoard(0,  0, 2,  -1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1, (float)Math.PI/2);
		    
		    Vector2D[] v3={
			    new Vector2D( 2, 5),
			    new Vector2D( 0, -2 )
			};
			LevelBoardsBuilder.addBoards(lb, v3);
		    // Added right after v3. Together these lists move y by +5, -2, -2, -2, a net -1.
		    Vector2D[] v4={
			    new Vector2D( 0, -2 ),
			    new Vector2D( 0, -2 )
		    };
		    LevelBoardsBuilder.addBoards(lb, v4);
		  
		    Vector2D[] v5={
				new Vector2D( 2, 1.7f ),
				new Vector2D( 2, 0),
				new Vector2D( 10, 0)
			};
			LevelBoardsBuilder.addBoards(lb, v5);
		    return new Level(lb, time);
		}
		
		/// <summary>
		/// Builds a start with two arcs, a reversed section, a long stepped climb, several arcs,
		/// and a closing list placed from a saved point.
		/// </summary>
		private static Level createLevel8()
		{
			float[] time = new float[3]{23, 18, 16};
			LevelBoards lb=new LevelBoards();
			Vector2D[] v1={
			    new Vector2D( -0.5f, -0 ),
			    new Vector2D( 2, 0)
			};
			LevelBoardsBuilder.addBoards(lb, v1);
			// Count 1 covers the single v1 entry after (-0.5, 0).
			LevelBoardsBuilder.roundBoards(lb, 1, 0.6f, (float)Math.PI/18);
			Board b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1.5f, (float)(Math.PI/2));
			// A short vertical template, (0,0.8) to (0,1).
			b1=LevelBoardsBuilder.makeBoard(0, 0.8f, 0, 1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1.5f, (float)(Math.PI/2));
			
			Vector2D[] v2={
			    new Vector2D(0, 0),
			    new Vector2D(-1.8f, 0)
			};
			LevelBoardsBuilder.addBoards(lb, v2);
			
			b1=LevelBoardsBuilder.makeBoard(0, 0, -1, 0);
			// Template pointing -x with angle π.
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 1.9f, (float)(Math.PI));

			Vector2D[] v3={
			    new Vector2D(1, 1.6f),
			    new Vector2D(1.8f, 0)
			};
			// v3 and v4 are added back to back with no call between.
			LevelBoardsBuilder.addBoards(lb, v3);
			Vector2D[] v4={
			    new Vector2D(1, -0.3f),
			    new Vector2D(0.3f, 0)
			};
			LevelBoardsBuilder.addBoards(lb, v4);
			
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, -1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 2, (float)(Math.PI/2));
		
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 1);
			// A negative value and angle, -0.2 and -3π/5, the only such arc in this method apart
			// from the one after tmp.
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, -0.2f, -(float)(Math.PI*3/5));
    
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, -1.5f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 2.5f, (float)(Math.PI*7/10));
		
			Vector2D[] v5={
			    new Vector2D(0, 0),
			    new Vector2D(2, -3),
				new Vector2D(1, 0)
			};
			LevelBoardsBuilder.addBoards(lb, v5);
			
			// Fifteen pairs of 0.3-wide steps alternating +0.1 and +0.2 in y, then (1,0). The
			// entries sum to (10, 4.5).
			Vector2D[] v6={
			    new Vector2D(0, 0),
			    new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),			
				new Vector2D(0.3f, 0.1f),
				new Vector2D(0.3f, 0.2f),
				new Vector2D(1, 0),
			};
			LevelBoardsBuilder.addBoards(lb, v6);
			 
			b1=LevelBoardsBuilder.makeBoard(0, 0, 1, 0);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 2, (float)(Math.PI/5));
  
			b1=LevelBoardsBuilder.makeBoard(3, 0, 4, -0.5f);
			// The call after this one repeats it with the same template values and arguments, so
			// this arc is added twice in a row.
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 3, (float)(3*Math.PI/10));

			b1=LevelBoardsBuilder.makeBoard(3, 0, 4, -0.5f);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 3, (float)(3*Math.PI/10));

		    // tmp is taken after the repeated arcs. The closing list is placed from it.
		    Vector2D tmp=new Vector2D(lb.getLastBoard().v2);
			// The template starts far out at (-23, 0.5), with a negative value and angle, -0.5 and
			// -π.
			b1=LevelBoardsBuilder.makeBoard(-23, 0.5f, -24, 1);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, -0.5f, -(float)Math.PI);
			
			Vector2D[] v7={
			    new Vector2D(0, 0),
			    new Vector2D(4, -2)
			};
			LevelBoardsBuilder.addBoards(lb, v7);
			
			b1=LevelBoardsBuilder.makeBoard(0, 0, 4, -2);
			LevelBoardsBuilder.addBoardsInCircle(lb, 25, b1, 3, (float)(4*Math.PI/10));
		   
		    // d is the offset from the end of the last arc back to tmp.
		    Vector2D d=new Vector2D( tmp.sub(lb.getLastBoard().v2));
		    
		    // The first entry is d shifted 3 in x, so the closing run depends on tmp.
		    Vector2D[] v8={
		        new Vector2D(d.x+3,  d.y),
		        new Vector2D(1, 0),
				new Vector2D( 10,  0)
		    };
		    LevelBoardsBuilder.addBoards(lb, v8);
		    
		    return new Level(lb, time);
		}
		
	}
}
