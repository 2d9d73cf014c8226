/*
 * Mutable 3D point with public coordinates, plus constructors and setters to copy, set or shift
 * it.
 */
namespace IgesViewer { 
public class Punkt {
	public double x, y, z;

		public Punkt() {
			x = y = z = 0;
		}

		public Punkt(Punkt p) {
			x = p.x;
			y = p.y;
			z = p.z;
		}

		public Punkt(double x,double y,double z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// The two-value constructor, set2 and add all set z to 1 rather than keeping or adding to
		/// it, while add2 adds to all three.
		/// </summary>
		public Punkt(double x,double y) {
			this.x = x;
			this.y = y;
			this.z = 1;
		}

		public void set1(double x,double y,double z) {
			this.x=x;
			this.y=y;
			this.z=z;
		}

		public void set2(double x,double y) {
			this.x=x;
			this.y=y;
			this.z=1;
		}

		public void add(double x,double y) {
			this.x+=x;
			this.y+=y;
			this.z=1;
		}

		public void add2(double x,double y,double z) {
			this.x+=x;
			this.y+=y;
			this.z+=z;
		}

	}
} // namespace IgesViewer
