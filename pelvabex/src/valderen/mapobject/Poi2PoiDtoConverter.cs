/*
 * Copies points of interest between the domain model (Poi, PoiCluster) and the flat PoiDto used
 * for JSON, field by field in each direction. The uuid travels as a string and the properties as
 * name/value entries, while clusters carry a flag and a child count. The Poi built from a DTO is
 * marked read-only once it is filled.
 */
using shared.valderen.mapobject;
namespace valderen.mapobject
{
	using UUID = java.util.UUID;
	using Coordinate = shared.valderen.location.Coordinate;
	using PoiDto = shared.valderen.web.dto.PoiDto;
	using JSONObject = org.json.JSONObject;
	
	
	public class Poi2PoiDtoConverter:java.lang.ObjectJava
	{
		
		
		public static PoiDto convert(Poi cur)
		{
			PoiDto temp = new PoiDto(cur.getUuid().ToString(), cur.getName(), cur.getCategory(), cur.getPosition().getCoordinate().getLatitude(), cur.getPosition().getCoordinate().getLongitude());
			// Only a PoiCluster carries the flag and child count; for a plain Poi these keep the
			// DTO defaults, false and 0.
			if (cur is PoiCluster)
			{
				temp.setCluster(true);
				temp.setChildCount(((PoiCluster) cur).getChildCount());
			}
			JSONObject properties = cur.getProperties();
			// getNames returns null for an object with no keys, so that case gets an empty array
			// and the DTO's properties are never null here.
			string[] names = JSONObject.getNames(properties);
			if (names != null)
			{
				PoiDto.PropertyEntry[] entrys = new PoiDto.PropertyEntry[names.Length];
				for (int i = 0; i < names.Length; i++)
				{
					entrys[i] = new PoiDto.PropertyEntry(names[i], properties.getString(names[i]));
				}
				temp.setProperties(entrys);
			}
			else
			{
				temp.setProperties(new PoiDto.PropertyEntry[]{});
			}
			return temp;
		}
		
		public static Poi convert(PoiDto dto)
		{
			Poi temp = null;
			if (dto.isCluster())
			{
				temp = new PoiCluster();
				int size = dto.getChildCount();
				// Keeps the child count at 2 or more: 0 or 1 becomes 2, while 5 stays 5.
				if (size < 2)
				{
					size = 2;
				}
				temp.setOverallChildCount(size);
			}
			else
			{
				temp = new Poi(dto.getName(), dto.getCategory(), new GeoPoint(new Coordinate(dto.getLatitude(), dto.getLongitue(), 0)));
			}
			// A null or empty id leaves whatever uuid the new object already has.
			if (dto.getId() != null && (System.StringEx.Length(dto.getId()) > 0))
			{
				temp.setUuid(UUID.fromString(dto.getId()));
			}
			// Name, category and position are set again here, so the cluster branch, which was
			// built without them, gets them too; altitude is always 0.
			temp.setName(dto.getName());
			temp.setCategory(dto.getCategory());
			temp.setPosition(new GeoPoint(new Coordinate(dto.getLatitude(), dto.getLongitue(), 0)));
			if (dto.getProperties() != null)
			{
				JSONObject temp2 = temp.getProperties();
				// Entries are added to the Poi's own properties object, and a name repeated in the
				// array keeps its last value.
				foreach (PoiDto.PropertyEntry curEntry in dto.getProperties())
				{
					temp2.put(curEntry.getName(), curEntry.getValue());
				}
			}
			// Read-only is set last, after every setter above has run.
			temp.setReadOnly(true);
			return temp;
		}
	}
}
