/*
 * Stands in for Land3D.dll, the native OpenGL 3D map renderer that Map3DControl calls through
 * P/Invoke. It draws nothing: it keeps the view's state (size, map and atlas, location, scale,
 * touches, keys) and the callbacks, so the control and its context run as they would with it.
 * Built as libLand3D.so beside ralrivel.exe; ralrivel.exe.config maps Land3D.dll to it.
 */
#include <string.h>

typedef void *(*req_resource_t)(const char *, int *);
typedef void (*release_resource_t)(void *);
typedef void *(*req_tile_t)(int, int);
typedef void (*req_tex_tile_t)(int, int, int);
typedef void (*break_tex_tile_t)(int, int, int);
typedef void (*break_all_t)(void);
typedef void (*to_pixel_t)(float, float, int *, int *);
typedef void (*to_coordinate_t)(int, int, int, float *, float *);
typedef void (*send_height_t)(int);

static struct {
	int width, height, running, scale, keys[512];
	float lat, lon;
	int touch_x, touch_y, touch_button;
	char working_dir[1024], atlas_path[1024];
	double tl_lat, tl_lon, br_lat, br_lon;
	req_resource_t req_resource;
	release_resource_t release_resource;
	req_tile_t req_tile;
	to_pixel_t to_pixel;
} state;

static void copy(char *dst, const char *src)
{
	strncpy(dst, src ? src : "", 1023);
	dst[1023] = 0;
}

void initGame(int width, int height, int bits, int fullscreen, int sync, int yoffs, int window_id, const char *working_dir)
{
	state.width = width;
	state.height = height;
	copy(state.working_dir, working_dir);
}

void initGame3D(void) { state.running = 1; }

void RunDrawUpdateGame(void) {}

void quitGame(void) { state.running = 0; }

void setKey(int key, int val)
{
	if (key >= 0 && key < 512)
		state.keys[key] = val;
}

void nativeInitMap(const char *name, int mapWidth, int mapHeight, int tiledWidth, int tiledHeight, double pixelFactor,
	double tlLat, double tlLon, double brLat, double brLon)
{
	state.tl_lat = tlLat;
	state.tl_lon = tlLon;
	state.br_lat = brLat;
	state.br_lon = brLon;
}

void nativeInitAtlas(const char *name, int mapWidth, int mapHeight, int tiledWidth, int tiledHeight, double pixelFactor,
	double tlLat, double tlLon, double brLat, double brLon, int zoom, int proj_type, unsigned char use_cache, const char *atlas_path)
{
	nativeInitMap(name, mapWidth, mapHeight, tiledWidth, tiledHeight, pixelFactor, tlLat, tlLon, brLat, brLon);
	state.scale = zoom;
	copy(state.atlas_path, atlas_path);
}

void resizeGame(int width, int height)
{
	state.width = width;
	state.height = height;
}

void nativeSetLocationLatLon(float north, float east)
{
	state.lat = north;
	state.lon = east;
}

void nativeSetTouch(int x1, int y1, int x2, int y2, float speedX, float speedY, int button)
{
	state.touch_x = x1;
	state.touch_y = y1;
	state.touch_button = button;
}

void nativeSetScale(int zoom) { state.scale += zoom; }

void nativeNotifyTileByteArray(unsigned char **bytes_map, unsigned char **bytes_loc, int len_map, int len_loc, const char *name) {}

void NBInitCallbacks(req_resource_t req_resource, release_resource_t release_resource, req_tile_t req_tile,
	req_tex_tile_t req_tex_tile, break_tex_tile_t break_tex_tile, break_all_t break_all,
	to_pixel_t to_pixel, to_coordinate_t to_coordinate, send_height_t send_height)
{
	state.req_resource = req_resource;
	state.release_resource = release_resource;
	state.req_tile = req_tile;
	state.to_pixel = to_pixel;
}
