#!/usr/bin/env python3
"""Stand-in for the two web databases the program calls, so that no run or test reaches them:
the movie database's 2.1 XML API (api.themoviedb.org/2.1, images on image.tmdb.org) and the TV
database's XML API (www.thetvdb.com/api, images under www.thetvdb.com/banners).

It listens on 127.0.0.1 and is used as the program's HTTP proxy (http_proxy=http://127.0.0.1:PORT),
so each request arrives with its full original URL. It answers from catalogue.json beside this
file, searching and looking up for real; an unknown id or title gets the empty answer, and every
image it knows is the same blank JPEG.

    python3 server.py [PORT]     default 8089; 0 picks a free port. Prints "listening on PORT".
"""
import base64, json, os, re, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, unquote, parse_qs
from xml.sax.saxutils import escape, quoteattr

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'catalogue.json')) as f:
    CAT = json.load(f)
JPEG = base64.b64decode(CAT['blank_jpeg'])
IMAGES = 'http://image.tmdb.org/t/p/'
SIZES = {'poster': {'thumb': 'w92', 'cover': 'w185', 'mid': 'w500', 'original': 'original'},
         'backdrop': {'thumb': 'w300', 'poster': 'w780', 'original': 'original'}}
XML = '<?xml version="1.0" encoding="UTF-8"?>\n'


def elements(d, keys):
    return ''.join('<%s>%s</%s>' % (k, escape(str(d.get(k, ''))), k) for k in keys)


def movies_reply(found, cast=False):
    """The movie API's reply: a "movie" element per match with its images (and cast), or
    "Nothing found." and no movie element at all."""
    body = ''
    for m in found:
        body += '<movie>' + elements(m, ('name', 'original_name', 'id', 'imdb_id', 'certification', 'rating',
                                         'released', 'overview'))
        body += '<images>' + ''.join('<image type="%s" size="%s" url="%s%s/%s"/>' % (i['type'], size, IMAGES, path, i['file'])
                                     for i in m['images'] for size, path in SIZES[i['type']].items()) + '</images>'
        if cast:
            body += '<cast>' + ''.join('<person name=%s character=%s job=%s id="%s"/>' % (
                quoteattr(p['name']), quoteattr(p.get('character', '')), quoteattr(p['job']), p['id']) for p in m['cast']) + '</cast>'
        body += '</movie>'
    return XML + '<OpenSearchDescription><totalResults>%d</totalResults><movies>%s</movies></OpenSearchDescription>' % (
        len(found), body or 'Nothing found.')


SERIES = ('seriesid', 'SeriesName', 'IMDB_ID', 'FirstAired', 'Overview')


def series_reply(found):
    return XML + '<Data>' + ''.join('<Series>' + elements(s, SERIES) + '</Series>' for s in found) + '</Data>'


def series_all(s):
    eps = ''.join('<Episode>' + elements(e, ('id', 'SeasonNumber', 'EpisodeNumber', 'EpisodeName', 'FirstAired')) + '</Episode>'
                  for e in s['episodes'])
    return XML + '<Data><Series>' + elements(dict(s, id=s['seriesid']), ('id',) + SERIES + ('ContentRating', 'Rating')) + '</Series>' + eps + '</Data>'


def banners(s):
    return XML + '<Banners>' + ''.join('<Banner>' + elements(b, ('BannerPath', 'BannerType', 'BannerType2', 'Language', 'Season',
                                                                  'ThumbnailPath')) + '</Banner>' for b in s['banners']) + '</Banners>'


def words(text):
    return unquote(text).replace('+', ' ').strip().lower()


def answer(url):
    """(content type, body) for a full URL, or None for 404."""
    u = urlsplit(url)
    host, path, query = u.netloc.lower(), u.path, parse_qs(u.query)
    m = re.match(r'/2\.1/Movie\.(imdbLookup|search|getInfo)/[^/]*/xml/[^/]*/(.*)$', path)
    if host == 'api.themoviedb.org' and m:
        how, arg = m.group(1), words(m.group(2))
        if how == 'imdbLookup':
            found = [x for x in CAT['movies'] if x['imdb_id'] == arg]
        elif how == 'getInfo':
            found = [x for x in CAT['movies'] if str(x['id']) == arg]
        else:
            found = [x for x in CAT['movies'] if arg and (arg in x['name'].lower() or arg in x['original_name'].lower())]
        return 'text/xml', movies_reply(found, how == 'getInfo')
    if host == 'image.tmdb.org':
        m = re.match(r'/t/p/([^/]+)/([^/]+)$', path)
        if m and any(i['file'] == m.group(2) and m.group(1) in SIZES[i['type']].values() for x in CAT['movies'] for i in x['images']):
            return 'image/jpeg', JPEG
        return None
    if host != 'www.thetvdb.com':
        return None
    if path == '/api/GetSeries.php':
        name = query.get('seriesname', [''])[0].strip().lower()
        found = [s for s in CAT['series'] if name and name in s['SeriesName'].lower()]
        return 'text/xml', series_reply(sorted(found, key=lambda s: s['SeriesName'].lower() != name))  # exact name first
    if path == '/api/GetSeriesByRemoteID.php':
        imdb = query.get('imdbid', [''])[0]
        return 'text/xml', series_reply([s for s in CAT['series'] if s['IMDB_ID'] == imdb])
    m = re.match(r'/api/[^/]+/series/(\d+)/(all/(?:\w+\.xml)?|banners\.xml)$', path)
    series = [s for s in CAT['series'] if m and s['seriesid'] == m.group(1)]
    if series:
        return 'text/xml', (series_all if m.group(2).startswith('all') else banners)(series[0])
    m = re.match(r'/banners/(?:_cache/)?(.+)$', path)
    if m and any(m.group(1) in (b['BannerPath'], b['ThumbnailPath'].replace('_cache/', '')) for s in CAT['series'] for b in s['banners']):
        return 'image/jpeg', JPEG
    return None


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        # Through a proxy the request line holds the full URL; asked directly, only the path.
        url = self.path if self.path.startswith('http') else 'http://' + self.headers.get('Host', '') + self.path
        reply = answer(url)
        if reply is None:
            self.send_error(404)
            return
        body = reply[1] if isinstance(reply[1], bytes) else reply[1].encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', reply[0])
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8089), Handler)
    print('listening on %d' % server.server_address[1], flush=True)
    server.serve_forever()
