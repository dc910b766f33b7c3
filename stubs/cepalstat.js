// CEPALSTAT stand-in (not the CEPALSTAT API): answers GET /cepalstat/api/v1/thematic-tree with the
// themes of cepalstat-themes.json as {"body": {"children": [...]}}, and 404 to any other path.
const http = require('http');
const themes = require('./cepalstat-themes.json');

http.createServer((request, response) => {
    if (request.method === 'GET' && new URL(request.url, 'http://localhost').pathname === '/cepalstat/api/v1/thematic-tree') {
        response.writeHead(200, { 'Content-Type': 'application/json; charset=utf-8' });
        response.end(JSON.stringify({ body: { children: themes } }));
    } else {
        response.writeHead(404);
        response.end();
    }
}).listen(8090, '127.0.0.1');
