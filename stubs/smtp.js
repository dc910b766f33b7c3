// SMTP stand-in (not a real mail server): STARTTLS with the certificate it is given, AUTH for the
// one account it is started with, and each accepted message written to MAIL_DIR as a .eml file.
const fs = require('fs');
const path = require('path');
const { SMTPServer } = require('smtp-server');

const server = new SMTPServer({
    key: fs.readFileSync(process.env.TLS_KEY),
    cert: fs.readFileSync(process.env.TLS_CERT),
    // Mono's SmtpClient offers only TLS 1.0, which Node refuses by default.
    minVersion: 'TLSv1',
    ciphers: 'DEFAULT@SECLEVEL=0',
    onAuth(auth, session, callback) {
        if (auth.username === process.env.SMTP_USER && auth.password === process.env.SMTP_PASSWORD) return callback(null, { user: auth.username });
        callback(new Error('Invalid username or password'));
    },
    onData(stream, session, callback) {
        const chunks = [];
        stream.on('data', chunk => chunks.push(chunk));
        stream.on('end', () => {
            fs.writeFileSync(path.join(process.env.MAIL_DIR, `${Date.now()}-${session.id}.eml`), Buffer.concat(chunks));
            callback();
        });
    },
});
server.on('error', error => console.error(error.message));
server.listen(587, '127.0.0.1');
